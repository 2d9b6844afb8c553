namespace VisualStyleBuilder.Design
{
    partial class RepositoryItemTypeDialog
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioFillItem = new Telerik.WinControls.UI.RadRadioButton();
            this.radioBorderItem = new Telerik.WinControls.UI.RadRadioButton();
            this.radioTextItem = new Telerik.WinControls.UI.RadRadioButton();
            this.btnCreate = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.radioImageItem = new Telerik.WinControls.UI.RadRadioButton();
            this.radioArrowItem = new Telerik.WinControls.UI.RadRadioButton();
            this.radioShapeItem = new Telerik.WinControls.UI.RadRadioButton();
            this.radioLayoutItem = new Telerik.WinControls.UI.RadRadioButton();
            this.imageShapeButton = new Telerik.WinControls.UI.RadRadioButton();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.radioFillItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioBorderItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioTextItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioImageItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioArrowItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioShapeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageShapeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radioFillItem
            // 
            this.radioFillItem.AutoSize = true;
            this.radioFillItem.Location = new System.Drawing.Point(12, 12);
            this.radioFillItem.Name = "radioFillItem";
            this.radioFillItem.Size = new System.Drawing.Size(64, 16);
            this.radioFillItem.TabIndex = 0;
            this.radioFillItem.Tag = "Gradient";
            this.radioFillItem.Text = "Fill";
            this.radioFillItem.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // radioBorderItem
            // 
            this.radioBorderItem.AutoSize = true;
            this.radioBorderItem.Location = new System.Drawing.Point(12, 36);
            this.radioBorderItem.Name = "radioBorderItem";
            this.radioBorderItem.Size = new System.Drawing.Size(54, 16);
            this.radioBorderItem.TabIndex = 0;
            this.radioBorderItem.Tag = "Border";
            this.radioBorderItem.Text = "Border";
            // 
            // radioTextItem
            // 
            this.radioTextItem.AutoSize = true;
            this.radioTextItem.Location = new System.Drawing.Point(12, 60);
            this.radioTextItem.Name = "radioTextItem";
            this.radioTextItem.Size = new System.Drawing.Size(42, 16);
            this.radioTextItem.TabIndex = 0;
            this.radioTextItem.Tag = "Text";
            this.radioTextItem.Text = "Text";
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreate.Location = new System.Drawing.Point(104, 213);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(74, 24);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.Text = "Create";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(184, 213);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // radioImageItem
            // 
            this.radioImageItem.AutoSize = true;
            this.radioImageItem.Location = new System.Drawing.Point(12, 84);
            this.radioImageItem.Name = "radioImageItem";
            this.radioImageItem.Size = new System.Drawing.Size(52, 16);
            this.radioImageItem.TabIndex = 0;
            this.radioImageItem.Tag = "Image";
            this.radioImageItem.Text = "Image";
            // 
            // radioArrowItem
            // 
            this.radioArrowItem.AutoSize = true;
            this.radioArrowItem.Location = new System.Drawing.Point(13, 180);
            this.radioArrowItem.Name = "radioArrowItem";
            this.radioArrowItem.Size = new System.Drawing.Size(50, 16);
            this.radioArrowItem.TabIndex = 0;
            this.radioArrowItem.Tag = "Arrow";
            this.radioArrowItem.Text = "Arrow";
            // 
            // radioShapeItem
            // 
            this.radioShapeItem.AutoSize = true;
            this.radioShapeItem.Location = new System.Drawing.Point(12, 108);
            this.radioShapeItem.Name = "radioShapeItem";
            this.radioShapeItem.Size = new System.Drawing.Size(53, 16);
            this.radioShapeItem.TabIndex = 2;
            this.radioShapeItem.Tag = "Shape";
            this.radioShapeItem.Text = "Shape";
            // 
            // radioLayoutItem
            // 
            this.radioLayoutItem.AutoSize = true;
            this.radioLayoutItem.Location = new System.Drawing.Point(12, 156);
            this.radioLayoutItem.Name = "radioLayoutItem";
            this.radioLayoutItem.Size = new System.Drawing.Size(54, 16);
            this.radioLayoutItem.TabIndex = 3;
            this.radioLayoutItem.Tag = "Layout";
            this.radioLayoutItem.Text = "Layout";
            // 
            // imageShapeButton
            // 
            this.imageShapeButton.AutoSize = true;
            this.imageShapeButton.Location = new System.Drawing.Point(12, 132);
            this.imageShapeButton.Name = "imageShapeButton";
            this.imageShapeButton.Size = new System.Drawing.Size(87, 16);
            this.imageShapeButton.TabIndex = 4;
            this.imageShapeButton.Tag = "ImageShape";
            this.imageShapeButton.Text = "Image Shape";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(204, 12);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(54, 16);
            this.radLabel1.TabIndex = 5;
            this.radLabel1.Text = "Ctrl+R+G";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(204, 36);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(53, 16);
            this.radLabel2.TabIndex = 5;
            this.radLabel2.Text = "Ctrl+R+B";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(204, 60);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(52, 16);
            this.radLabel3.TabIndex = 5;
            this.radLabel3.Text = "Ctrl+R+T";
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(204, 84);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(48, 16);
            this.radLabel4.TabIndex = 5;
            this.radLabel4.Text = "Ctrl+R+I";
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(204, 108);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(53, 16);
            this.radLabel5.TabIndex = 5;
            this.radLabel5.Text = "Ctrl+R+S";
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(204, 132);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(55, 16);
            this.radLabel6.TabIndex = 5;
            this.radLabel6.Text = "Ctrl+R+M";
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(204, 156);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(52, 16);
            this.radLabel7.TabIndex = 5;
            this.radLabel7.Text = "Ctrl+R+L";
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(204, 180);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(53, 16);
            this.radLabel8.TabIndex = 5;
            this.radLabel8.Text = "Ctrl+R+A";
            // 
            // RepositoryItemTypeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 249);
            this.Controls.Add(this.radLabel8);
            this.Controls.Add(this.radLabel7);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.imageShapeButton);
            this.Controls.Add(this.radioLayoutItem);
            this.Controls.Add(this.radioShapeItem);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.radioArrowItem);
            this.Controls.Add(this.radioImageItem);
            this.Controls.Add(this.radioTextItem);
            this.Controls.Add(this.radioBorderItem);
            this.Controls.Add(this.radioFillItem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RepositoryItemTypeDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Choose repository item type";
            ((System.ComponentModel.ISupportInitialize)(this.radioFillItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioBorderItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioTextItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioImageItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioArrowItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioShapeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageShapeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Telerik.WinControls.UI.RadRadioButton radioFillItem;
        private Telerik.WinControls.UI.RadRadioButton radioBorderItem;
        private Telerik.WinControls.UI.RadRadioButton radioTextItem;
        private Telerik.WinControls.UI.RadButton btnCreate;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadRadioButton radioImageItem;
        private Telerik.WinControls.UI.RadRadioButton radioArrowItem;
        private Telerik.WinControls.UI.RadRadioButton radioShapeItem;
        private Telerik.WinControls.UI.RadRadioButton radioLayoutItem;
        private Telerik.WinControls.UI.RadRadioButton imageShapeButton;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadLabel radLabel8;
    }
}
