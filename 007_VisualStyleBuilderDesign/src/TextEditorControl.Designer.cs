namespace VisualStyleBuilder.Design
{
    partial class TextEditorControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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
            this.panelPreview = new Telerik.WinControls.UI.RadPanel();
            this.comboFonts = new Telerik.WinControls.UI.RadDropDownList();
            this.labelFont = new Telerik.WinControls.UI.RadLabel();
            this.checkBoxBold = new Telerik.WinControls.UI.RadCheckBox();
            this.checkBoxItalic = new Telerik.WinControls.UI.RadCheckBox();
            this.checkBoxUnderline = new Telerik.WinControls.UI.RadCheckBox();
            this.labelSize = new Telerik.WinControls.UI.RadLabel();
            this.comboFontSize = new Telerik.WinControls.UI.RadDropDownList();
            this.groupBoxFontStyles = new Telerik.WinControls.UI.RadGroupBox();
            this.checkBoxStrikeout = new Telerik.WinControls.UI.RadCheckBox();
            this.groupBoxShadowProperties = new Telerik.WinControls.UI.RadGroupBox();
            this.shadowColorBox = new Telerik.WinControls.ColorBox();
            this.spinBorderYOffset = new Telerik.WinControls.UI.RadSpinEditor();
            this.spinBorderXOffset = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.labelColor = new Telerik.WinControls.UI.RadLabel();
            this.labelDepth = new Telerik.WinControls.UI.RadLabel();
            this.checkDropShadow = new Telerik.WinControls.UI.RadCheckBox();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.panelPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFonts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxItalic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxUnderline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFontStyles)).BeginInit();
            this.groupBoxFontStyles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxStrikeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxShadowProperties)).BeginInit();
            this.groupBoxShadowProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBorderYOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBorderXOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDropShadow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPreview
            // 
            this.panelPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelPreview.Location = new System.Drawing.Point(3, 218);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(543, 132);
            this.panelPreview.TabIndex = 0;
            this.panelPreview.Text = "This text serves as a preview for the current settings applied in the repository " +
    "item...";
            this.panelPreview.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelPreview.GetChildAt(0).Text = "This text serves as a preview for the current settings applied in the repository " +
    "item...";
            this.panelPreview.GetChildAt(0).GetChildAt(0).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.panelPreview.GetChildAt(0).GetChildAt(1).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.panelPreview.GetChildAt(0).GetChildAt(2))).TextWrap = true;
            this.panelPreview.GetChildAt(0).GetChildAt(2).Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboFonts
            // 
            this.comboFonts.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.comboFonts.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.comboFonts.Location = new System.Drawing.Point(149, 28);
            this.comboFonts.Name = "comboFonts";
            this.comboFonts.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.comboFonts.Size = new System.Drawing.Size(129, 22);
            this.comboFonts.TabIndex = 1;
            this.comboFonts.TabStop = false;
            // 
            // labelFont
            // 
            this.labelFont.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelFont.Location = new System.Drawing.Point(74, 31);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(67, 18);
            this.labelFont.TabIndex = 2;
            this.labelFont.Text = "Select Font :";
            // 
            // checkBoxBold
            // 
            this.checkBoxBold.Location = new System.Drawing.Point(17, 48);
            this.checkBoxBold.Name = "checkBoxBold";
            this.checkBoxBold.Size = new System.Drawing.Size(100, 18);
            this.checkBoxBold.TabIndex = 3;
            this.checkBoxBold.Text = "<html><strong>Bold</strong></html>";
            // 
            // checkBoxItalic
            // 
            this.checkBoxItalic.Location = new System.Drawing.Point(132, 48);
            this.checkBoxItalic.Name = "checkBoxItalic";
            this.checkBoxItalic.Size = new System.Drawing.Size(100, 18);
            this.checkBoxItalic.TabIndex = 3;
            this.checkBoxItalic.Text = "<html><em>Italic</em></html>";
            // 
            // checkBoxUnderline
            // 
            this.checkBoxUnderline.Location = new System.Drawing.Point(17, 72);
            this.checkBoxUnderline.Name = "checkBoxUnderline";
            this.checkBoxUnderline.Size = new System.Drawing.Size(81, 18);
            this.checkBoxUnderline.TabIndex = 3;
            this.checkBoxUnderline.Text = "<html><u>Underline</u></html>";
            // 
            // labelSize
            // 
            this.labelSize.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelSize.Location = new System.Drawing.Point(302, 31);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(57, 18);
            this.labelSize.TabIndex = 2;
            this.labelSize.Text = "Font Size :";
            // 
            // comboFontSize
            // 
            this.comboFontSize.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.comboFontSize.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.comboFontSize.Location = new System.Drawing.Point(367, 28);
            this.comboFontSize.Name = "comboFontSize";
            this.comboFontSize.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.comboFontSize.Size = new System.Drawing.Size(129, 22);
            this.comboFontSize.TabIndex = 1;
            this.comboFontSize.TabStop = false;
            // 
            // groupBoxFontStyles
            // 
            this.groupBoxFontStyles.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBoxFontStyles.Controls.Add(this.checkBoxBold);
            this.groupBoxFontStyles.Controls.Add(this.checkBoxUnderline);
            this.groupBoxFontStyles.Controls.Add(this.checkBoxStrikeout);
            this.groupBoxFontStyles.Controls.Add(this.checkBoxItalic);
            this.groupBoxFontStyles.FooterImageIndex = -1;
            this.groupBoxFontStyles.FooterImageKey = "";
            this.groupBoxFontStyles.HeaderImageIndex = -1;
            this.groupBoxFontStyles.HeaderImageKey = "";
            this.groupBoxFontStyles.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.groupBoxFontStyles.HeaderText = "Font Styles";
            this.groupBoxFontStyles.Location = new System.Drawing.Point(16, 91);
            this.groupBoxFontStyles.Name = "groupBoxFontStyles";
            this.groupBoxFontStyles.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.groupBoxFontStyles.RootElement.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.groupBoxFontStyles.Size = new System.Drawing.Size(248, 121);
            this.groupBoxFontStyles.TabIndex = 4;
            this.groupBoxFontStyles.Text = "Font Styles";
            // 
            // checkBoxStrikeout
            // 
            this.checkBoxStrikeout.Location = new System.Drawing.Point(132, 72);
            this.checkBoxStrikeout.Name = "checkBoxStrikeout";
            this.checkBoxStrikeout.Size = new System.Drawing.Size(100, 18);
            this.checkBoxStrikeout.TabIndex = 3;
            this.checkBoxStrikeout.Text = "<html><strike>Striekout</strike></html>";
            // 
            // groupBoxShadowProperties
            // 
            this.groupBoxShadowProperties.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBoxShadowProperties.Controls.Add(this.shadowColorBox);
            this.groupBoxShadowProperties.Controls.Add(this.spinBorderYOffset);
            this.groupBoxShadowProperties.Controls.Add(this.spinBorderXOffset);
            this.groupBoxShadowProperties.Controls.Add(this.radLabel2);
            this.groupBoxShadowProperties.Controls.Add(this.radLabel1);
            this.groupBoxShadowProperties.Controls.Add(this.labelColor);
            this.groupBoxShadowProperties.Controls.Add(this.labelDepth);
            this.groupBoxShadowProperties.Controls.Add(this.checkDropShadow);
            this.groupBoxShadowProperties.FooterImageIndex = -1;
            this.groupBoxShadowProperties.FooterImageKey = "";
            this.groupBoxShadowProperties.HeaderImageIndex = -1;
            this.groupBoxShadowProperties.HeaderImageKey = "";
            this.groupBoxShadowProperties.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.groupBoxShadowProperties.HeaderText = "Shadow Properties";
            this.groupBoxShadowProperties.Location = new System.Drawing.Point(270, 91);
            this.groupBoxShadowProperties.Name = "groupBoxShadowProperties";
            this.groupBoxShadowProperties.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.groupBoxShadowProperties.RootElement.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.groupBoxShadowProperties.Size = new System.Drawing.Size(263, 121);
            this.groupBoxShadowProperties.TabIndex = 4;
            this.groupBoxShadowProperties.Text = "Shadow Properties";
            // 
            // shadowColorBox
            // 
            this.shadowColorBox.BackColor = System.Drawing.Color.White;
            this.shadowColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.shadowColorBox.Location = new System.Drawing.Point(58, 84);
            this.shadowColorBox.Name = "shadowColorBox";
            this.shadowColorBox.Size = new System.Drawing.Size(62, 20);
            this.shadowColorBox.TabIndex = 35;
            // 
            // spinBorderYOffset
            // 
            this.spinBorderYOffset.Location = new System.Drawing.Point(163, 81);
            this.spinBorderYOffset.Name = "spinBorderYOffset";
            this.spinBorderYOffset.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.spinBorderYOffset.ShowBorder = true;
            this.spinBorderYOffset.Size = new System.Drawing.Size(81, 18);
            this.spinBorderYOffset.TabIndex = 5;
            this.spinBorderYOffset.TabStop = false;
            // 
            // spinBorderXOffset
            // 
            this.spinBorderXOffset.Location = new System.Drawing.Point(163, 52);
            this.spinBorderXOffset.Name = "spinBorderXOffset";
            this.spinBorderXOffset.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.spinBorderXOffset.ShowBorder = true;
            this.spinBorderXOffset.Size = new System.Drawing.Size(81, 18);
            this.spinBorderXOffset.TabIndex = 5;
            this.spinBorderXOffset.TabStop = false;
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(142, 84);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(15, 18);
            this.radLabel2.TabIndex = 4;
            this.radLabel2.Text = "Y:";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(142, 55);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(15, 18);
            this.radLabel1.TabIndex = 4;
            this.radLabel1.Text = "X:";
            // 
            // labelColor
            // 
            this.labelColor.Location = new System.Drawing.Point(13, 84);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(39, 18);
            this.labelColor.TabIndex = 4;
            this.labelColor.Text = "Color :";
            // 
            // labelDepth
            // 
            this.labelDepth.Location = new System.Drawing.Point(142, 28);
            this.labelDepth.Name = "labelDepth";
            this.labelDepth.Size = new System.Drawing.Size(39, 18);
            this.labelDepth.TabIndex = 4;
            this.labelDepth.Text = "Depth:";
            // 
            // checkDropShadow
            // 
            this.checkDropShadow.Location = new System.Drawing.Point(15, 51);
            this.checkDropShadow.Name = "checkDropShadow";
            this.checkDropShadow.Size = new System.Drawing.Size(100, 18);
            this.checkDropShadow.TabIndex = 3;
            this.checkDropShadow.Text = "Drop Shadow";
            this.checkDropShadow.GetChildAt(0).Text = "Drop Shadow";
            this.checkDropShadow.GetChildAt(0).GetChildAt(1).GetChildAt(0).GetChildAt(0).Shadow = new Telerik.WinControls.Paint.ShadowSettings(new System.Drawing.Point(2, 2), System.Drawing.Color.LightGray);
            this.checkDropShadow.GetChildAt(0).GetChildAt(1).GetChildAt(0).GetChildAt(0).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.radGroupBox1.Controls.Add(this.labelFont);
            this.radGroupBox1.Controls.Add(this.comboFonts);
            this.radGroupBox1.Controls.Add(this.comboFontSize);
            this.radGroupBox1.Controls.Add(this.labelSize);
            this.radGroupBox1.FooterImageIndex = -1;
            this.radGroupBox1.FooterImageKey = "";
            this.radGroupBox1.HeaderImageIndex = -1;
            this.radGroupBox1.HeaderImageKey = "";
            this.radGroupBox1.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.radGroupBox1.HeaderText = "Basic Settings";
            this.radGroupBox1.Location = new System.Drawing.Point(16, 12);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.radGroupBox1.RootElement.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.radGroupBox1.Size = new System.Drawing.Size(517, 67);
            this.radGroupBox1.TabIndex = 5;
            this.radGroupBox1.Text = "Basic Settings";
            // 
            // TextEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.groupBoxShadowProperties);
            this.Controls.Add(this.groupBoxFontStyles);
            this.Controls.Add(this.panelPreview);
            this.Name = "TextEditorControl";
            this.Size = new System.Drawing.Size(549, 353);
            ((System.ComponentModel.ISupportInitialize)(this.panelPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFonts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxBold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxItalic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxUnderline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFontStyles)).EndInit();
            this.groupBoxFontStyles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxStrikeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxShadowProperties)).EndInit();
            this.groupBoxShadowProperties.ResumeLayout(false);
            this.groupBoxShadowProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBorderYOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBorderXOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDropShadow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Telerik.WinControls.UI.RadPanel panelPreview;
        private Telerik.WinControls.UI.RadDropDownList comboFonts;
        private Telerik.WinControls.UI.RadLabel labelFont;
        private Telerik.WinControls.UI.RadCheckBox checkBoxBold;
        private Telerik.WinControls.UI.RadCheckBox checkBoxItalic;
        private Telerik.WinControls.UI.RadCheckBox checkBoxUnderline;
        private Telerik.WinControls.UI.RadLabel labelSize;
        private Telerik.WinControls.UI.RadDropDownList comboFontSize;
        private Telerik.WinControls.UI.RadGroupBox groupBoxFontStyles;
        private Telerik.WinControls.UI.RadGroupBox groupBoxShadowProperties;
        private Telerik.WinControls.UI.RadCheckBox checkDropShadow;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadSpinEditor spinBorderYOffset;
        private Telerik.WinControls.UI.RadSpinEditor spinBorderXOffset;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel labelDepth;
        private Telerik.WinControls.ColorBox shadowColorBox;
        private Telerik.WinControls.UI.RadLabel labelColor;
        private Telerik.WinControls.UI.RadCheckBox checkBoxStrikeout;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
    }
}
