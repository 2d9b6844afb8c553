namespace VisualStyleBuilder.Design
{
    public partial class VisualElementEditorControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Telerik.WinControls.UI.RadGroupBox appearanceGrBox;
        private Telerik.WinControls.UI.RadGroupBox layoutGrBox;
        private Telerik.WinControls.UI.RadSpinEditor opacitySpin;
        private Telerik.WinControls.UI.RadDropDownList comboVisibility;
        private Telerik.WinControls.UI.RadLabel lblOpacity;
        private Telerik.WinControls.UI.RadLabel lblVisibility;
        private Telerik.WinControls.UI.RadLabel lblPadding;
        private Telerik.WinControls.UI.RadLabel lblMargin;
        private Telerik.WinControls.UI.RadLabel lblLeftPadding;
        private Telerik.WinControls.UI.RadTextBox txtBottomPadding;
        private Telerik.WinControls.UI.RadTextBox txtRightMargin;
        private Telerik.WinControls.UI.RadTextBox txtBottomMargin;
        private Telerik.WinControls.UI.RadTextBox txtRightPadding;
        private Telerik.WinControls.UI.RadTextBox txtTopMargin;
        private Telerik.WinControls.UI.RadTextBox txtTopPadding;
        private Telerik.WinControls.UI.RadTextBox txtLeftPadding;
        private Telerik.WinControls.UI.RadTextBox txtLeftMargin;
        private Telerik.WinControls.UI.RadLabel lblBottomPadding;
        private Telerik.WinControls.UI.RadLabel lblBottomMargin;
        private Telerik.WinControls.UI.RadLabel lblTopPadding;
        private Telerik.WinControls.UI.RadLabel lblTopMargin;
        private Telerik.WinControls.UI.RadLabel lblRightPadding;
        private Telerik.WinControls.UI.RadLabel lblRightMargin;
        private Telerik.WinControls.UI.RadLabel lblLeftMargin;
        private Telerik.WinControls.UI.RadTextBox txtPositionOffset;
        private Telerik.WinControls.UI.RadLabel lblPositionOffset;
        private Telerik.WinControls.UI.RadLabel lblMaxSize;
        private Telerik.WinControls.UI.RadLabel lblMinSize;
        private Telerik.WinControls.UI.RadTextBox txtMaxSize;
        private Telerik.WinControls.UI.RadTextBox txtMinSize;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutGrBox = new Telerik.WinControls.UI.RadGroupBox();
            this.lblMaxSize = new Telerik.WinControls.UI.RadLabel();
            this.lblMinSize = new Telerik.WinControls.UI.RadLabel();
            this.txtMaxSize = new Telerik.WinControls.UI.RadTextBox();
            this.txtBottomPadding = new Telerik.WinControls.UI.RadTextBox();
            this.txtRightMargin = new Telerik.WinControls.UI.RadTextBox();
            this.txtMinSize = new Telerik.WinControls.UI.RadTextBox();
            this.txtBottomMargin = new Telerik.WinControls.UI.RadTextBox();
            this.txtRightPadding = new Telerik.WinControls.UI.RadTextBox();
            this.txtTopMargin = new Telerik.WinControls.UI.RadTextBox();
            this.txtTopPadding = new Telerik.WinControls.UI.RadTextBox();
            this.txtLeftPadding = new Telerik.WinControls.UI.RadTextBox();
            this.txtLeftMargin = new Telerik.WinControls.UI.RadTextBox();
            this.lblBottomPadding = new Telerik.WinControls.UI.RadLabel();
            this.lblBottomMargin = new Telerik.WinControls.UI.RadLabel();
            this.lblTopPadding = new Telerik.WinControls.UI.RadLabel();
            this.lblTopMargin = new Telerik.WinControls.UI.RadLabel();
            this.lblRightPadding = new Telerik.WinControls.UI.RadLabel();
            this.lblRightMargin = new Telerik.WinControls.UI.RadLabel();
            this.lblLeftPadding = new Telerik.WinControls.UI.RadLabel();
            this.lblLeftMargin = new Telerik.WinControls.UI.RadLabel();
            this.lblPadding = new Telerik.WinControls.UI.RadLabel();
            this.lblMargin = new Telerik.WinControls.UI.RadLabel();
            this.appearanceGrBox = new Telerik.WinControls.UI.RadGroupBox();
            this.txtPositionOffset = new Telerik.WinControls.UI.RadTextBox();
            this.lblPositionOffset = new Telerik.WinControls.UI.RadLabel();
            this.opacitySpin = new Telerik.WinControls.UI.RadSpinEditor();
            this.comboVisibility = new Telerik.WinControls.UI.RadDropDownList();
            this.lblOpacity = new Telerik.WinControls.UI.RadLabel();
            this.lblVisibility = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGrBox)).BeginInit();
            this.layoutGrBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblMaxSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMinSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRightMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRightPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTopMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTopPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeftPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeftMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBottomPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBottomMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTopPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTopMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRightPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRightMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLeftPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLeftMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appearanceGrBox)).BeginInit();
            this.appearanceGrBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPositionOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPositionOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opacitySpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboVisibility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVisibility)).BeginInit();
            this.SuspendLayout();
            //
            // layoutGrBox
            //
            this.layoutGrBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.layoutGrBox.Controls.Add(this.lblMaxSize);
            this.layoutGrBox.Controls.Add(this.lblMinSize);
            this.layoutGrBox.Controls.Add(this.txtMaxSize);
            this.layoutGrBox.Controls.Add(this.txtBottomPadding);
            this.layoutGrBox.Controls.Add(this.txtRightMargin);
            this.layoutGrBox.Controls.Add(this.txtMinSize);
            this.layoutGrBox.Controls.Add(this.txtBottomMargin);
            this.layoutGrBox.Controls.Add(this.txtRightPadding);
            this.layoutGrBox.Controls.Add(this.txtTopMargin);
            this.layoutGrBox.Controls.Add(this.txtTopPadding);
            this.layoutGrBox.Controls.Add(this.txtLeftPadding);
            this.layoutGrBox.Controls.Add(this.txtLeftMargin);
            this.layoutGrBox.Controls.Add(this.lblBottomPadding);
            this.layoutGrBox.Controls.Add(this.lblBottomMargin);
            this.layoutGrBox.Controls.Add(this.lblTopPadding);
            this.layoutGrBox.Controls.Add(this.lblTopMargin);
            this.layoutGrBox.Controls.Add(this.lblRightPadding);
            this.layoutGrBox.Controls.Add(this.lblRightMargin);
            this.layoutGrBox.Controls.Add(this.lblLeftPadding);
            this.layoutGrBox.Controls.Add(this.lblLeftMargin);
            this.layoutGrBox.Controls.Add(this.lblPadding);
            this.layoutGrBox.Controls.Add(this.lblMargin);
            this.layoutGrBox.FooterImageIndex = -1;
            this.layoutGrBox.FooterImageKey = "";
            this.layoutGrBox.HeaderImageIndex = -1;
            this.layoutGrBox.HeaderImageKey = "";
            this.layoutGrBox.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.layoutGrBox.HeaderText = "Layout";
            this.layoutGrBox.Location = new System.Drawing.Point(219, 3);
            this.layoutGrBox.Name = "layoutGrBox";
            this.layoutGrBox.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.layoutGrBox.Size = new System.Drawing.Size(307, 236);
            this.layoutGrBox.TabIndex = 0;
            this.layoutGrBox.Text = "Layout";
            //
            // lblMaxSize
            //
            this.lblMaxSize.Location = new System.Drawing.Point(14, 201);
            this.lblMaxSize.Name = "lblMaxSize";
            this.lblMaxSize.Size = new System.Drawing.Size(48, 14);
            this.lblMaxSize.TabIndex = 5;
            this.lblMaxSize.Text = "MaxSize";
            this.lblMaxSize.TextWrap = true;
            //
            // lblMinSize
            //
            this.lblMinSize.Location = new System.Drawing.Point(14, 174);
            this.lblMinSize.Name = "lblMinSize";
            this.lblMinSize.Size = new System.Drawing.Size(45, 14);
            this.lblMinSize.TabIndex = 4;
            this.lblMinSize.Text = "MinSize";
            this.lblMinSize.TextWrap = true;
            //
            // txtMaxSize
            //
            this.txtMaxSize.Location = new System.Drawing.Point(65, 201);
            this.txtMaxSize.Name = "txtMaxSize";
            this.txtMaxSize.Size = new System.Drawing.Size(118, 20);
            this.txtMaxSize.TabIndex = 3;
            //
            // txtBottomPadding
            //
            this.txtBottomPadding.Location = new System.Drawing.Point(213, 138);
            this.txtBottomPadding.Name = "txtBottomPadding";
            this.txtBottomPadding.Size = new System.Drawing.Size(75, 20);
            this.txtBottomPadding.TabIndex = 3;
            //
            // txtRightMargin
            //
            this.txtRightMargin.Location = new System.Drawing.Point(61, 109);
            this.txtRightMargin.Name = "txtRightMargin";
            this.txtRightMargin.Size = new System.Drawing.Size(75, 20);
            this.txtRightMargin.TabIndex = 3;
            //
            // txtMinSize
            //
            this.txtMinSize.Location = new System.Drawing.Point(65, 174);
            this.txtMinSize.Name = "txtMinSize";
            this.txtMinSize.Size = new System.Drawing.Size(118, 20);
            this.txtMinSize.TabIndex = 3;
            //
            // txtBottomMargin
            //
            this.txtBottomMargin.Location = new System.Drawing.Point(61, 138);
            this.txtBottomMargin.Name = "txtBottomMargin";
            this.txtBottomMargin.Size = new System.Drawing.Size(75, 20);
            this.txtBottomMargin.TabIndex = 3;
            //
            // txtRightPadding
            //
            this.txtRightPadding.Location = new System.Drawing.Point(213, 109);
            this.txtRightPadding.Name = "txtRightPadding";
            this.txtRightPadding.Size = new System.Drawing.Size(75, 20);
            this.txtRightPadding.TabIndex = 3;
            //
            // txtTopMargin
            //
            this.txtTopMargin.Location = new System.Drawing.Point(61, 80);
            this.txtTopMargin.Name = "txtTopMargin";
            this.txtTopMargin.Size = new System.Drawing.Size(75, 20);
            this.txtTopMargin.TabIndex = 3;
            //
            // txtTopPadding
            //
            this.txtTopPadding.Location = new System.Drawing.Point(213, 80);
            this.txtTopPadding.Name = "txtTopPadding";
            this.txtTopPadding.Size = new System.Drawing.Size(75, 20);
            this.txtTopPadding.TabIndex = 3;
            //
            // txtLeftPadding
            //
            this.txtLeftPadding.Location = new System.Drawing.Point(213, 51);
            this.txtLeftPadding.Name = "txtLeftPadding";
            this.txtLeftPadding.Size = new System.Drawing.Size(75, 20);
            this.txtLeftPadding.TabIndex = 3;
            //
            // txtLeftMargin
            //
            this.txtLeftMargin.Location = new System.Drawing.Point(61, 51);
            this.txtLeftMargin.Name = "txtLeftMargin";
            this.txtLeftMargin.Size = new System.Drawing.Size(75, 20);
            this.txtLeftMargin.TabIndex = 3;
            //
            // lblBottomPadding
            //
            this.lblBottomPadding.Location = new System.Drawing.Point(166, 138);
            this.lblBottomPadding.Name = "lblBottomPadding";
            this.lblBottomPadding.Size = new System.Drawing.Size(40, 14);
            this.lblBottomPadding.TabIndex = 2;
            this.lblBottomPadding.Text = "Bottom";
            this.lblBottomPadding.TextWrap = true;
            //
            // lblBottomMargin
            //
            this.lblBottomMargin.Location = new System.Drawing.Point(13, 138);
            this.lblBottomMargin.Name = "lblBottomMargin";
            this.lblBottomMargin.Size = new System.Drawing.Size(40, 14);
            this.lblBottomMargin.TabIndex = 2;
            this.lblBottomMargin.Text = "Bottom";
            this.lblBottomMargin.TextWrap = true;
            //
            // lblTopPadding
            //
            this.lblTopPadding.Location = new System.Drawing.Point(166, 80);
            this.lblTopPadding.Name = "lblTopPadding";
            this.lblTopPadding.Size = new System.Drawing.Size(24, 14);
            this.lblTopPadding.TabIndex = 2;
            this.lblTopPadding.Text = "Top";
            this.lblTopPadding.TextWrap = true;
            //
            // lblTopMargin
            //
            this.lblTopMargin.Location = new System.Drawing.Point(13, 80);
            this.lblTopMargin.Name = "lblTopMargin";
            this.lblTopMargin.Size = new System.Drawing.Size(24, 14);
            this.lblTopMargin.TabIndex = 2;
            this.lblTopMargin.Text = "Top";
            this.lblTopMargin.TextWrap = true;
            //
            // lblRightPadding
            //
            this.lblRightPadding.Location = new System.Drawing.Point(166, 109);
            this.lblRightPadding.Name = "lblRightPadding";
            this.lblRightPadding.Size = new System.Drawing.Size(31, 14);
            this.lblRightPadding.TabIndex = 2;
            this.lblRightPadding.Text = "Right";
            this.lblRightPadding.TextWrap = true;
            //
            // lblRightMargin
            //
            this.lblRightMargin.Location = new System.Drawing.Point(13, 109);
            this.lblRightMargin.Name = "lblRightMargin";
            this.lblRightMargin.Size = new System.Drawing.Size(31, 14);
            this.lblRightMargin.TabIndex = 2;
            this.lblRightMargin.Text = "Right";
            this.lblRightMargin.TextWrap = true;
            //
            // lblLeftPadding
            //
            this.lblLeftPadding.Location = new System.Drawing.Point(166, 51);
            this.lblLeftPadding.Name = "lblLeftPadding";
            this.lblLeftPadding.Size = new System.Drawing.Size(23, 14);
            this.lblLeftPadding.TabIndex = 2;
            this.lblLeftPadding.Text = "Left";
            this.lblLeftPadding.TextWrap = true;
            //
            // lblLeftMargin
            //
            this.lblLeftMargin.Location = new System.Drawing.Point(13, 51);
            this.lblLeftMargin.Name = "lblLeftMargin";
            this.lblLeftMargin.Size = new System.Drawing.Size(23, 14);
            this.lblLeftMargin.TabIndex = 2;
            this.lblLeftMargin.Text = "Left";
            this.lblLeftMargin.TextWrap = true;
            //
            // lblPadding
            //
            this.lblPadding.Location = new System.Drawing.Point(166, 22);
            this.lblPadding.Name = "lblPadding";
            this.lblPadding.Size = new System.Drawing.Size(49, 14);
            this.lblPadding.TabIndex = 1;
            this.lblPadding.Text = "Padding:";
            this.lblPadding.TextWrap = true;
            //
            // lblMargin
            //
            this.lblMargin.Location = new System.Drawing.Point(14, 22);
            this.lblMargin.Name = "lblMargin";
            this.lblMargin.Size = new System.Drawing.Size(42, 14);
            this.lblMargin.TabIndex = 0;
            this.lblMargin.Text = "Margin:";
            this.lblMargin.TextWrap = true;
            //
            // appearanceGrBox
            //
            this.appearanceGrBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.appearanceGrBox.Controls.Add(this.txtPositionOffset);
            this.appearanceGrBox.Controls.Add(this.lblPositionOffset);
            this.appearanceGrBox.Controls.Add(this.opacitySpin);
            this.appearanceGrBox.Controls.Add(this.comboVisibility);
            this.appearanceGrBox.Controls.Add(this.lblOpacity);
            this.appearanceGrBox.Controls.Add(this.lblVisibility);
            this.appearanceGrBox.FooterImageIndex = -1;
            this.appearanceGrBox.FooterImageKey = "";
            this.appearanceGrBox.HeaderImageIndex = -1;
            this.appearanceGrBox.HeaderImageKey = "";
            this.appearanceGrBox.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.appearanceGrBox.HeaderText = "Appearance";
            this.appearanceGrBox.Location = new System.Drawing.Point(6, 3);
            this.appearanceGrBox.Name = "appearanceGrBox";
            this.appearanceGrBox.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.appearanceGrBox.Size = new System.Drawing.Size(207, 236);
            this.appearanceGrBox.TabIndex = 0;
            this.appearanceGrBox.Text = "Appearance";
            //
            // txtPositionOffset
            //
            this.txtPositionOffset.Location = new System.Drawing.Point(64, 141);
            this.txtPositionOffset.Name = "txtPositionOffset";
            this.txtPositionOffset.Size = new System.Drawing.Size(130, 20);
            this.txtPositionOffset.TabIndex = 4;
            //
            // lblPositionOffset
            //
            this.lblPositionOffset.Location = new System.Drawing.Point(13, 141);
            this.lblPositionOffset.Name = "lblPositionOffset";
            this.lblPositionOffset.Size = new System.Drawing.Size(34, 14);
            this.lblPositionOffset.TabIndex = 3;
            this.lblPositionOffset.Text = "Offset";
            this.lblPositionOffset.TextWrap = true;
            //
            // opacitySpin
            //
            this.opacitySpin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.opacitySpin.Location = new System.Drawing.Point(64, 108);
            this.opacitySpin.Name = "opacitySpin";
            this.opacitySpin.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.opacitySpin.ShowBorder = true;
            this.opacitySpin.Size = new System.Drawing.Size(130, 20);
            this.opacitySpin.TabIndex = 2;
            this.opacitySpin.Value = new decimal(new int[] {100,0,0,0});
            //
            // comboVisibility
            //
            this.comboVisibility.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboVisibility.Location = new System.Drawing.Point(64, 75);
            this.comboVisibility.Name = "comboVisibility";
            this.comboVisibility.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.comboVisibility.Size = new System.Drawing.Size(130, 20);
            this.comboVisibility.TabIndex = 1;
            //
            // lblOpacity
            //
            this.lblOpacity.Location = new System.Drawing.Point(13, 108);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(43, 14);
            this.lblOpacity.TabIndex = 0;
            this.lblOpacity.Text = "Opacity";
            this.lblOpacity.TextWrap = true;
            //
            // lblVisibility
            //
            this.lblVisibility.Location = new System.Drawing.Point(13, 75);
            this.lblVisibility.Name = "lblVisibility";
            this.lblVisibility.Size = new System.Drawing.Size(45, 14);
            this.lblVisibility.TabIndex = 0;
            this.lblVisibility.Text = "Visibility";
            this.lblVisibility.TextWrap = true;
            //
            // VisualElementEditorControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.layoutGrBox);
            this.Controls.Add(this.appearanceGrBox);
            this.Name = "VisualElementEditorControl";
            this.Size = new System.Drawing.Size(532, 245);
            ((System.ComponentModel.ISupportInitialize)(this.layoutGrBox)).EndInit();
            this.layoutGrBox.ResumeLayout(false);
            this.layoutGrBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblMaxSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMinSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRightMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRightPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTopMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTopPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeftPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLeftMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBottomPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBottomMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTopPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTopMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRightPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRightMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLeftPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLeftMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appearanceGrBox)).EndInit();
            this.appearanceGrBox.ResumeLayout(false);
            this.appearanceGrBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPositionOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPositionOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opacitySpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboVisibility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVisibility)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
