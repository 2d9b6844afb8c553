namespace VisualStyleBuilder.Design
{
    partial class EditRepositoryItemDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbItemKey = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.tbItemDisplayText = new Telerik.WinControls.UI.RadTextBox();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.cbAnimate = new Telerik.WinControls.UI.RadCheckBox();
            this.tabStripProperties = new Telerik.WinControls.UI.RadPageView();
            this.tabItemFillProperties = new Telerik.WinControls.UI.RadPageViewPage();
            this.fillEditor = new FillPrimitiveEditorControl();
            this.tabItemBorderProperties = new Telerik.WinControls.UI.RadPageViewPage();
            this.borderEditor = new BorderEditorControl();
            this.tabItemTextProperties = new Telerik.WinControls.UI.RadPageViewPage();
            this.textEditor = new TextEditorControl();
            this.tabItemArrowProperties = new Telerik.WinControls.UI.RadPageViewPage();
            this.arrowEditor = new ArrowPrimitiveEditorControl();
            this.tabItemImageProperties = new Telerik.WinControls.UI.RadPageViewPage();
            this.imageEditor = new ImagePrimitiveEditorControl();
            this.tabItemShapeProperties = new Telerik.WinControls.UI.RadPageViewPage();
            this.shapeEditor = new ShapeEditorControl();
            this.tabItem1 = new Telerik.WinControls.UI.RadPageViewPage();
            this.layoutEditor = new LayoutEditorControl();
            this.tabItem2 = new Telerik.WinControls.UI.RadPageViewPage();
            this.imageShapeEditorControl1 = new ImageShapeEditorControl();
            this.radSplitContainer1 = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel1 = new Telerik.WinControls.UI.SplitPanel();
            this.splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
            this.editedItemPropertyGrid = new Telerik.WinControls.UI.RadPropertyGrid();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.cbLockItemNameAndKey = new Telerik.WinControls.UI.RadCheckBox();
            this.btnSaveAsNew = new Telerik.WinControls.UI.RadButton();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tbItemKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbItemDisplayText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAnimate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabStripProperties)).BeginInit();
            this.tabStripProperties.SuspendLayout();
            this.tabItemFillProperties.SuspendLayout();
            this.tabItemBorderProperties.SuspendLayout();
            this.tabItemTextProperties.SuspendLayout();
            this.tabItemArrowProperties.SuspendLayout();
            this.tabItemImageProperties.SuspendLayout();
            this.tabItemShapeProperties.SuspendLayout();
            this.tabItem1.SuspendLayout();
            this.tabItem2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).BeginInit();
            this.radSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).BeginInit();
            this.splitPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).BeginInit();
            this.splitPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editedItemPropertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLockItemNameAndKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveAsNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tbItemKey
            // 
            this.tbItemKey.Location = new System.Drawing.Point(133, 19);
            this.tbItemKey.Name = "tbItemKey";
            this.tbItemKey.Size = new System.Drawing.Size(240, 20);
            this.tbItemKey.TabIndex = 0;
            this.tbItemKey.TabStop = false;
            // 
            // radLabel1
            // 
            this.radLabel1.BackColor = System.Drawing.Color.Transparent;
            this.radLabel1.Location = new System.Drawing.Point(15, 20);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(112, 18);
            this.radLabel1.TabIndex = 1;
            this.radLabel1.Text = "Repository Item Key :";
            // 
            // radLabel2
            // 
            this.radLabel2.BackColor = System.Drawing.Color.Transparent;
            this.radLabel2.Location = new System.Drawing.Point(389, 20);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(81, 18);
            this.radLabel2.TabIndex = 3;
            this.radLabel2.Text = "Display Name :";
            // 
            // tbItemDisplayText
            // 
            this.tbItemDisplayText.Location = new System.Drawing.Point(476, 19);
            this.tbItemDisplayText.Name = "tbItemDisplayText";
            this.tbItemDisplayText.Size = new System.Drawing.Size(275, 20);
            this.tbItemDisplayText.TabIndex = 2;
            this.tbItemDisplayText.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(622, 541);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(77, 21);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "&Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(705, 541);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 21);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbAnimate
            // 
            this.cbAnimate.Location = new System.Drawing.Point(15, 44);
            this.cbAnimate.Name = "cbAnimate";
            this.cbAnimate.Size = new System.Drawing.Size(149, 18);
            this.cbAnimate.TabIndex = 7;
            this.cbAnimate.Text = "Animated State Transition";
            this.cbAnimate.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.cbAnimate.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbAnimate_ToggleStateChanged);
            // 
            // tabStripProperties
            // 
            this.tabStripProperties.Controls.Add(this.tabItemFillProperties);
            this.tabStripProperties.Controls.Add(this.tabItemBorderProperties);
            this.tabStripProperties.Controls.Add(this.tabItemTextProperties);
            this.tabStripProperties.Controls.Add(this.tabItemArrowProperties);
            this.tabStripProperties.Controls.Add(this.tabItemImageProperties);
            this.tabStripProperties.Controls.Add(this.tabItemShapeProperties);
            this.tabStripProperties.Controls.Add(this.tabItem1);
            this.tabStripProperties.Controls.Add(this.tabItem2);
            this.tabStripProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStripProperties.Location = new System.Drawing.Point(0, 0);
            this.tabStripProperties.Name = "tabStripProperties";
            this.tabStripProperties.SelectedPage = this.tabItemFillProperties;
            this.tabStripProperties.Size = new System.Drawing.Size(538, 465);
            this.tabStripProperties.TabIndex = 8;
            this.tabStripProperties.Text = "radTabStrip1";
            // 
            // tabItemFillProperties
            // 
            this.tabItemFillProperties.AutoScroll = true;
            this.tabItemFillProperties.Controls.Add(this.fillEditor);
            this.tabItemFillProperties.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tabItemFillProperties.Location = new System.Drawing.Point(10, 37);
            this.tabItemFillProperties.Name = "tabItemFillProperties";
            this.tabItemFillProperties.Size = new System.Drawing.Size(517, 417);
            this.tabItemFillProperties.Text = "Gradient Properties";
            // 
            // fillEditor
            // 
            this.fillEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillEditor.Location = new System.Drawing.Point(0, 0);
            this.fillEditor.Name = "fillEditor";
            this.fillEditor.Size = new System.Drawing.Size(517, 417);
            this.fillEditor.TabIndex = 0;
            // 
            // tabItemBorderProperties
            // 
            this.tabItemBorderProperties.AutoScroll = true;
            this.tabItemBorderProperties.Controls.Add(this.borderEditor);
            this.tabItemBorderProperties.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tabItemBorderProperties.ForeColor = System.Drawing.Color.Black;
            this.tabItemBorderProperties.Location = new System.Drawing.Point(1, 23);
            this.tabItemBorderProperties.Name = "tabItemBorderProperties";
            this.tabItemBorderProperties.Size = new System.Drawing.Size(533, 420);
            this.tabItemBorderProperties.Text = "Border Properties";
            // 
            // borderEditor
            // 
            this.borderEditor.Location = new System.Drawing.Point(24, -13);
            this.borderEditor.Name = "borderEditor";
            this.borderEditor.Size = new System.Drawing.Size(486, 452);
            this.borderEditor.TabIndex = 0;
            // 
            // tabItemTextProperties
            // 
            this.tabItemTextProperties.AutoScroll = true;
            this.tabItemTextProperties.Controls.Add(this.textEditor);
            this.tabItemTextProperties.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tabItemTextProperties.ForeColor = System.Drawing.Color.Black;
            this.tabItemTextProperties.Location = new System.Drawing.Point(1, 23);
            this.tabItemTextProperties.Name = "tabItemTextProperties";
            this.tabItemTextProperties.Size = new System.Drawing.Size(533, 420);
            this.tabItemTextProperties.Text = "Text Properties";
            // 
            // textEditor
            // 
            this.textEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditor.Location = new System.Drawing.Point(0, 0);
            this.textEditor.Name = "textEditor";
            this.textEditor.Size = new System.Drawing.Size(533, 420);
            this.textEditor.TabIndex = 0;
            // 
            // tabItemArrowProperties
            // 
            this.tabItemArrowProperties.Controls.Add(this.arrowEditor);
            this.tabItemArrowProperties.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tabItemArrowProperties.ForeColor = System.Drawing.Color.Black;
            this.tabItemArrowProperties.Location = new System.Drawing.Point(1, 23);
            this.tabItemArrowProperties.Name = "tabItemArrowProperties";
            this.tabItemArrowProperties.Size = new System.Drawing.Size(533, 420);
            this.tabItemArrowProperties.Text = "Arrow Properties";
            // 
            // arrowEditor
            // 
            this.arrowEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arrowEditor.Location = new System.Drawing.Point(0, 0);
            this.arrowEditor.Name = "arrowEditor";
            this.arrowEditor.Size = new System.Drawing.Size(533, 420);
            this.arrowEditor.TabIndex = 0;
            // 
            // tabItemImageProperties
            // 
            this.tabItemImageProperties.Controls.Add(this.imageEditor);
            this.tabItemImageProperties.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tabItemImageProperties.ForeColor = System.Drawing.Color.Black;
            this.tabItemImageProperties.Location = new System.Drawing.Point(1, 23);
            this.tabItemImageProperties.Name = "tabItemImageProperties";
            this.tabItemImageProperties.Size = new System.Drawing.Size(533, 420);
            this.tabItemImageProperties.Text = "Image Properties";
            // 
            // imageEditor
            // 
            this.imageEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageEditor.Location = new System.Drawing.Point(0, 0);
            this.imageEditor.Name = "imageEditor";
            this.imageEditor.Size = new System.Drawing.Size(533, 420);
            this.imageEditor.TabIndex = 0;
            // 
            // tabItemShapeProperties
            // 
            this.tabItemShapeProperties.Controls.Add(this.shapeEditor);
            this.tabItemShapeProperties.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tabItemShapeProperties.ForeColor = System.Drawing.Color.Black;
            this.tabItemShapeProperties.Location = new System.Drawing.Point(1, 23);
            this.tabItemShapeProperties.Name = "tabItemShapeProperties";
            this.tabItemShapeProperties.Size = new System.Drawing.Size(533, 420);
            this.tabItemShapeProperties.Text = "Shape Properties";
            // 
            // shapeEditor
            // 
            this.shapeEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shapeEditor.Location = new System.Drawing.Point(0, 0);
            this.shapeEditor.Name = "shapeEditor";
            this.shapeEditor.Padding = new System.Windows.Forms.Padding(10);
            this.shapeEditor.Size = new System.Drawing.Size(533, 420);
            this.shapeEditor.TabIndex = 0;
            // 
            // tabItem1
            // 
            this.tabItem1.Controls.Add(this.layoutEditor);
            this.tabItem1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tabItem1.ForeColor = System.Drawing.Color.Black;
            this.tabItem1.Location = new System.Drawing.Point(1, 23);
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Size = new System.Drawing.Size(533, 420);
            this.tabItem1.Text = "Layout Properties";
            // 
            // layoutEditor
            // 
            this.layoutEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutEditor.Location = new System.Drawing.Point(0, 0);
            this.layoutEditor.Name = "layoutEditor";
            this.layoutEditor.Padding = new System.Windows.Forms.Padding(10);
            this.layoutEditor.Size = new System.Drawing.Size(533, 420);
            this.layoutEditor.TabIndex = 0;
            // 
            // tabItem2
            // 
            this.tabItem2.Controls.Add(this.imageShapeEditorControl1);
            this.tabItem2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tabItem2.ForeColor = System.Drawing.Color.Black;
            this.tabItem2.Location = new System.Drawing.Point(1, 23);
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Size = new System.Drawing.Size(533, 420);
            this.tabItem2.Text = "Image Shape Properties";
            // 
            // imageShapeEditorControl1
            // 
            this.imageShapeEditorControl1.Location = new System.Drawing.Point(5, 5);
            this.imageShapeEditorControl1.Name = "imageShapeEditorControl1";
            this.imageShapeEditorControl1.Size = new System.Drawing.Size(523, 410);
            this.imageShapeEditorControl1.TabIndex = 0;
            // 
            // radSplitContainer1
            // 
            this.radSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radSplitContainer1.Controls.Add(this.splitPanel1);
            this.radSplitContainer1.Controls.Add(this.splitPanel2);
            this.radSplitContainer1.Location = new System.Drawing.Point(9, 71);
            this.radSplitContainer1.Name = "radSplitContainer1";
            this.radSplitContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.radSplitContainer1.Size = new System.Drawing.Size(771, 465);
            this.radSplitContainer1.SplitterWidth = 4;
            this.radSplitContainer1.TabIndex = 9;
            this.radSplitContainer1.TabStop = false;
            this.radSplitContainer1.Text = "radSplitContainer1";
            // 
            // splitPanel1
            // 
            this.splitPanel1.Controls.Add(this.tabStripProperties);
            this.splitPanel1.Location = new System.Drawing.Point(0, 0);
            this.splitPanel1.Name = "splitPanel1";
            this.splitPanel1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel1.Size = new System.Drawing.Size(538, 465);
            this.splitPanel1.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0.2011796F, 0F);
            this.splitPanel1.SizeInfo.SplitterCorrection = new System.Drawing.Size(153, 0);
            this.splitPanel1.TabIndex = 0;
            this.splitPanel1.TabStop = false;
            this.splitPanel1.Text = "splitPanel1";
            // 
            // splitPanel2
            // 
            this.splitPanel2.Controls.Add(this.editedItemPropertyGrid);
            this.splitPanel2.Location = new System.Drawing.Point(542, 0);
            this.splitPanel2.Name = "splitPanel2";
            this.splitPanel2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel2.Size = new System.Drawing.Size(229, 465);
            this.splitPanel2.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(-0.2011796F, 0F);
            this.splitPanel2.SizeInfo.SplitterCorrection = new System.Drawing.Size(-153, 0);
            this.splitPanel2.TabIndex = 1;
            this.splitPanel2.TabStop = false;
            this.splitPanel2.Text = "splitPanel2";
            // 
            // editedItemPropertyGrid
            // 
            this.editedItemPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editedItemPropertyGrid.HelpBarHeight = 60F;
            this.editedItemPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.editedItemPropertyGrid.Name = "editedItemPropertyGrid";
            this.editedItemPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.CategorizedAlphabetical;
            this.editedItemPropertyGrid.Size = new System.Drawing.Size(229, 465);
            this.editedItemPropertyGrid.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.editedItemPropertyGrid.TabIndex = 0;
            this.editedItemPropertyGrid.ToolbarVisible = true;
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Controls.Add(this.cbLockItemNameAndKey);
            this.radGroupBox1.Controls.Add(this.tbItemKey);
            this.radGroupBox1.Controls.Add(this.radLabel1);
            this.radGroupBox1.Controls.Add(this.cbAnimate);
            this.radGroupBox1.Controls.Add(this.tbItemDisplayText);
            this.radGroupBox1.Controls.Add(this.radLabel2);
            this.radGroupBox1.HeaderText = "Item Information";
            this.radGroupBox1.Location = new System.Drawing.Point(12, 3);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.radGroupBox1.Size = new System.Drawing.Size(768, 65);
            this.radGroupBox1.TabIndex = 10;
            this.radGroupBox1.Text = "Item Information";
            // 
            // cbLockItemNameAndKey
            // 
            this.cbLockItemNameAndKey.Location = new System.Drawing.Point(391, 45);
            this.cbLockItemNameAndKey.Name = "cbLockItemNameAndKey";
            this.cbLockItemNameAndKey.Size = new System.Drawing.Size(141, 18);
            this.cbLockItemNameAndKey.TabIndex = 8;
            this.cbLockItemNameAndKey.Text = "Lock item name and key";
            this.cbLockItemNameAndKey.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.cbLockItemNameAndKey.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbLockItemNameAndKey_ToggleStateChanged);
            // 
            // btnSaveAsNew
            // 
            this.btnSaveAsNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveAsNew.Location = new System.Drawing.Point(532, 541);
            this.btnSaveAsNew.Name = "btnSaveAsNew";
            this.btnSaveAsNew.Size = new System.Drawing.Size(84, 21);
            this.btnSaveAsNew.TabIndex = 5;
            this.btnSaveAsNew.Text = "Save As &New";
            this.btnSaveAsNew.Click += new System.EventHandler(this.btnSaveAsNew_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // EditRepositoryItemDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 572);
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.radSplitContainer1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveAsNew);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(650, 390);
            this.Name = "EditRepositoryItemDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MinSize = new System.Drawing.Size(650, 390);
            this.Text = "Edit Repository Item";
            ((System.ComponentModel.ISupportInitialize)(this.tbItemKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbItemDisplayText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAnimate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabStripProperties)).EndInit();
            this.tabStripProperties.ResumeLayout(false);
            this.tabItemFillProperties.ResumeLayout(false);
            this.tabItemBorderProperties.ResumeLayout(false);
            this.tabItemTextProperties.ResumeLayout(false);
            this.tabItemArrowProperties.ResumeLayout(false);
            this.tabItemImageProperties.ResumeLayout(false);
            this.tabItemShapeProperties.ResumeLayout(false);
            this.tabItem1.ResumeLayout(false);
            this.tabItem2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).EndInit();
            this.radSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).EndInit();
            this.splitPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).EndInit();
            this.splitPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editedItemPropertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLockItemNameAndKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveAsNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadTextBox tbItemKey;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadTextBox tbItemDisplayText;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadCheckBox cbAnimate;
        private Telerik.WinControls.UI.RadPageView tabStripProperties;
        private Telerik.WinControls.UI.RadPageViewPage tabItemFillProperties;
        private Telerik.WinControls.UI.RadPageViewPage tabItemBorderProperties;
        private Telerik.WinControls.UI.RadPageViewPage tabItemTextProperties;
        private BorderEditorControl borderEditor;
        private FillPrimitiveEditorControl fillEditor;
        private TextEditorControl textEditor;
        private ImagePrimitiveEditorControl imageEditor;
        private ArrowPrimitiveEditorControl arrowEditor;
        private Telerik.WinControls.UI.RadSplitContainer radSplitContainer1;
        private Telerik.WinControls.UI.SplitPanel splitPanel1;
        private Telerik.WinControls.UI.SplitPanel splitPanel2;
        private Telerik.WinControls.UI.RadPropertyGrid editedItemPropertyGrid;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadButton btnSaveAsNew;
        private Telerik.WinControls.UI.RadPageViewPage tabItemArrowProperties;
        private Telerik.WinControls.UI.RadPageViewPage tabItemImageProperties;
        private Telerik.WinControls.UI.RadPageViewPage tabItemShapeProperties;
        private ShapeEditorControl shapeEditor;
        private Telerik.WinControls.UI.RadPageViewPage tabItem1;
        private LayoutEditorControl layoutEditor;
        private Telerik.WinControls.UI.RadPageViewPage tabItem2;
        private ImageShapeEditorControl imageShapeEditorControl1;
        private Telerik.WinControls.UI.RadCheckBox cbLockItemNameAndKey;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
