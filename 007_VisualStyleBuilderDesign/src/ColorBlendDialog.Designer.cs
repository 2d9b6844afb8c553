namespace VisualStyleBuilder.Design {
    partial class ColorBlendDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components=null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing&&(components!=null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.doubleBufferedTableLayoutPanel1 = new Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel();
            this.destinationColorBox = new Telerik.WinControls.UI.RadColorBox();
            this.destinationColorLabel = new Telerik.WinControls.UI.RadLabel();
            this.sourceColorLabel = new Telerik.WinControls.UI.RadLabel();
            this.sourceColorBox = new Telerik.WinControls.UI.RadColorBox();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.doubleBufferedTableLayoutPanel2 = new Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel();
            this.colorSensitivityRangeLabel = new Telerik.WinControls.UI.RadLabel();
            this.imageTresholdLabel = new Telerik.WinControls.UI.RadLabel();
            this.sensitivitySpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            this.colorSensitivityLabel = new Telerik.WinControls.UI.RadLabel();
            this.colorMixRangeLabel = new Telerik.WinControls.UI.RadLabel();
            this.thresholdSpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            this.imageTresholdRangeLabel = new Telerik.WinControls.UI.RadLabel();
            this.colorMixLabel = new Telerik.WinControls.UI.RadLabel();
            this.mixSpinEditor = new Telerik.WinControls.UI.RadSpinEditor();
            this.okButton = new Telerik.WinControls.UI.RadButton();
            this.cancelButton = new Telerik.WinControls.UI.RadButton();
            this.applyToCurrentOnlyCheckBox = new Telerik.WinControls.UI.RadCheckBox();
            this.doubleBufferedTableLayoutPanel3 = new Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.destinationColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.destinationColorLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceColorLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).BeginInit();
            this.radGroupBox2.SuspendLayout();
            this.doubleBufferedTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorSensitivityRangeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageTresholdLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivitySpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorSensitivityLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorMixRangeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageTresholdRangeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorMixLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mixSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applyToCurrentOnlyCheckBox)).BeginInit();
            this.doubleBufferedTableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.doubleBufferedTableLayoutPanel3.SetColumnSpan(this.radGroupBox1, 2);
            this.radGroupBox1.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.radGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radGroupBox1.HeaderText = "Color settings:";
            this.radGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(236, 84);
            this.radGroupBox1.TabIndex = 0;
            this.radGroupBox1.Text = "Color settings:";
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            this.doubleBufferedTableLayoutPanel1.ColumnCount = 2;
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.doubleBufferedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.destinationColorBox, 1, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.destinationColorLabel, 0, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.sourceColorLabel, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.sourceColorBox, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferedTableLayoutPanel1.Location = new System.Drawing.Point(2, 18);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            this.doubleBufferedTableLayoutPanel1.RowCount = 2;
            this.doubleBufferedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.doubleBufferedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.doubleBufferedTableLayoutPanel1.Size = new System.Drawing.Size(232, 64);
            this.doubleBufferedTableLayoutPanel1.TabIndex = 5;
            // 
            // destinationColorBox
            // 
            this.destinationColorBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.destinationColorBox.Location = new System.Drawing.Point(125, 38);
            this.destinationColorBox.Name = "destinationColorBox";
            this.destinationColorBox.Size = new System.Drawing.Size(104, 20);
            this.destinationColorBox.TabIndex = 1;
            this.destinationColorBox.Value = System.Drawing.Color.Black;
            // 
            // destinationColorLabel
            // 
            this.destinationColorLabel.AutoSize = false;
            this.destinationColorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.destinationColorLabel.Location = new System.Drawing.Point(3, 35);
            this.destinationColorLabel.Name = "destinationColorLabel";
            this.destinationColorLabel.Size = new System.Drawing.Size(116, 26);
            this.destinationColorLabel.TabIndex = 2;
            this.destinationColorLabel.Text = "Destination Color";
            // 
            // sourceColorLabel
            // 
            this.sourceColorLabel.AutoSize = false;
            this.sourceColorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceColorLabel.Location = new System.Drawing.Point(3, 3);
            this.sourceColorLabel.Name = "sourceColorLabel";
            this.sourceColorLabel.Size = new System.Drawing.Size(116, 26);
            this.sourceColorLabel.TabIndex = 2;
            this.sourceColorLabel.Text = "Source Color";
            // 
            // sourceColorBox
            // 
            this.sourceColorBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.sourceColorBox.Location = new System.Drawing.Point(125, 6);
            this.sourceColorBox.Name = "sourceColorBox";
            this.sourceColorBox.Size = new System.Drawing.Size(104, 20);
            this.sourceColorBox.TabIndex = 0;
            this.sourceColorBox.Value = System.Drawing.Color.White;
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.doubleBufferedTableLayoutPanel3.SetColumnSpan(this.radGroupBox2, 2);
            this.radGroupBox2.Controls.Add(this.doubleBufferedTableLayoutPanel2);
            this.radGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radGroupBox2.HeaderText = "Threshold/Mix settings";
            this.radGroupBox2.Location = new System.Drawing.Point(3, 93);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Size = new System.Drawing.Size(236, 169);
            this.radGroupBox2.TabIndex = 1;
            this.radGroupBox2.Text = "Threshold/Mix settings";
            // 
            // doubleBufferedTableLayoutPanel2
            // 
            this.doubleBufferedTableLayoutPanel2.ColumnCount = 2;
            this.doubleBufferedTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.doubleBufferedTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.colorSensitivityRangeLabel, 1, 5);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.imageTresholdLabel, 0, 0);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.sensitivitySpinEditor, 1, 4);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.colorSensitivityLabel, 0, 4);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.colorMixRangeLabel, 1, 3);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.thresholdSpinEditor, 1, 0);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.imageTresholdRangeLabel, 1, 1);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.colorMixLabel, 0, 2);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.mixSpinEditor, 1, 2);
            this.doubleBufferedTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferedTableLayoutPanel2.Location = new System.Drawing.Point(2, 18);
            this.doubleBufferedTableLayoutPanel2.Name = "doubleBufferedTableLayoutPanel2";
            this.doubleBufferedTableLayoutPanel2.RowCount = 6;
            this.doubleBufferedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.doubleBufferedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.doubleBufferedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.doubleBufferedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.doubleBufferedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.doubleBufferedTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.doubleBufferedTableLayoutPanel2.Size = new System.Drawing.Size(232, 149);
            this.doubleBufferedTableLayoutPanel2.TabIndex = 5;
            // 
            // colorSensitivityRangeLabel
            // 
            this.colorSensitivityRangeLabel.AutoSize = false;
            this.colorSensitivityRangeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorSensitivityRangeLabel.Location = new System.Drawing.Point(122, 130);
            this.colorSensitivityRangeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.colorSensitivityRangeLabel.Name = "colorSensitivityRangeLabel";
            this.colorSensitivityRangeLabel.Size = new System.Drawing.Size(110, 19);
            this.colorSensitivityRangeLabel.TabIndex = 7;
            this.colorSensitivityRangeLabel.Text = "(0.00-1.00)";
            this.colorSensitivityRangeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // imageTresholdLabel
            // 
            this.imageTresholdLabel.AutoSize = false;
            this.imageTresholdLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageTresholdLabel.Location = new System.Drawing.Point(3, 3);
            this.imageTresholdLabel.Name = "imageTresholdLabel";
            this.imageTresholdLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.imageTresholdLabel.Size = new System.Drawing.Size(116, 26);
            this.imageTresholdLabel.TabIndex = 3;
            this.imageTresholdLabel.Text = "Image Threshold";
            this.imageTresholdLabel.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // sensitivitySpinEditor
            // 
            this.sensitivitySpinEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sensitivitySpinEditor.DecimalPlaces = 10;
            this.sensitivitySpinEditor.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.sensitivitySpinEditor.Location = new System.Drawing.Point(125, 107);
            this.sensitivitySpinEditor.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sensitivitySpinEditor.Name = "sensitivitySpinEditor";
            this.sensitivitySpinEditor.NullableValue = new decimal?(new decimal(new int[] {
            1667,
            0,
            0,
            262144}));
            this.sensitivitySpinEditor.Size = new System.Drawing.Size(104, 20);
            this.sensitivitySpinEditor.TabIndex = 5;
            this.sensitivitySpinEditor.TabStop = false;
            this.sensitivitySpinEditor.Value = new decimal(new int[] {
            1667,
            0,
            0,
            262144});
            // 
            // colorSensitivityLabel
            // 
            this.colorSensitivityLabel.AutoSize = false;
            this.colorSensitivityLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorSensitivityLabel.Location = new System.Drawing.Point(3, 101);
            this.colorSensitivityLabel.Name = "colorSensitivityLabel";
            this.colorSensitivityLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.colorSensitivityLabel.Size = new System.Drawing.Size(116, 26);
            this.colorSensitivityLabel.TabIndex = 6;
            this.colorSensitivityLabel.Text = "Color Sensitivity";
            this.colorSensitivityLabel.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // colorMixRangeLabel
            // 
            this.colorMixRangeLabel.AutoSize = false;
            this.colorMixRangeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorMixRangeLabel.Location = new System.Drawing.Point(122, 81);
            this.colorMixRangeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.colorMixRangeLabel.Name = "colorMixRangeLabel";
            this.colorMixRangeLabel.Size = new System.Drawing.Size(110, 17);
            this.colorMixRangeLabel.TabIndex = 7;
            this.colorMixRangeLabel.Text = "(0.00-1.00)";
            this.colorMixRangeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // thresholdSpinEditor
            // 
            this.thresholdSpinEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thresholdSpinEditor.Location = new System.Drawing.Point(125, 9);
            this.thresholdSpinEditor.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.thresholdSpinEditor.Name = "thresholdSpinEditor";
            this.thresholdSpinEditor.NullableValue = new decimal?(new decimal(new int[] {
            110,
            0,
            0,
            0}));
            this.thresholdSpinEditor.Size = new System.Drawing.Size(104, 20);
            this.thresholdSpinEditor.TabIndex = 0;
            this.thresholdSpinEditor.TabStop = false;
            this.thresholdSpinEditor.Value = new decimal(new int[] {
            110,
            0,
            0,
            0});
            // 
            // imageTresholdRangeLabel
            // 
            this.imageTresholdRangeLabel.AutoSize = false;
            this.imageTresholdRangeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageTresholdRangeLabel.Location = new System.Drawing.Point(122, 32);
            this.imageTresholdRangeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.imageTresholdRangeLabel.Name = "imageTresholdRangeLabel";
            this.imageTresholdRangeLabel.Size = new System.Drawing.Size(110, 17);
            this.imageTresholdRangeLabel.TabIndex = 7;
            this.imageTresholdRangeLabel.Text = "(0-255)";
            this.imageTresholdRangeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // colorMixLabel
            // 
            this.colorMixLabel.AutoSize = false;
            this.colorMixLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorMixLabel.Location = new System.Drawing.Point(3, 52);
            this.colorMixLabel.Name = "colorMixLabel";
            this.colorMixLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.colorMixLabel.Size = new System.Drawing.Size(116, 26);
            this.colorMixLabel.TabIndex = 3;
            this.colorMixLabel.Text = "Color Mix";
            this.colorMixLabel.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // mixSpinEditor
            // 
            this.mixSpinEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mixSpinEditor.DecimalPlaces = 2;
            this.mixSpinEditor.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.mixSpinEditor.Location = new System.Drawing.Point(125, 58);
            this.mixSpinEditor.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mixSpinEditor.Name = "mixSpinEditor";
            this.mixSpinEditor.NullableValue = new decimal?(new decimal(new int[] {
            6,
            0,
            0,
            65536}));
            this.mixSpinEditor.Size = new System.Drawing.Size(104, 20);
            this.mixSpinEditor.TabIndex = 4;
            this.mixSpinEditor.TabStop = false;
            this.mixSpinEditor.Value = new decimal(new int[] {
            6,
            0,
            0,
            65536});
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.okButton.Location = new System.Drawing.Point(54, 302);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 24);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "Apply";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(149, 302);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 24);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // applyToCurrentOnlyCheckBox
            // 
            this.applyToCurrentOnlyCheckBox.AutoSize = false;
            this.applyToCurrentOnlyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.doubleBufferedTableLayoutPanel3.SetColumnSpan(this.applyToCurrentOnlyCheckBox, 2);
            this.applyToCurrentOnlyCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.applyToCurrentOnlyCheckBox.Location = new System.Drawing.Point(3, 268);
            this.applyToCurrentOnlyCheckBox.Name = "applyToCurrentOnlyCheckBox";
            this.applyToCurrentOnlyCheckBox.Size = new System.Drawing.Size(236, 26);
            this.applyToCurrentOnlyCheckBox.TabIndex = 4;
            this.applyToCurrentOnlyCheckBox.Text = "Apply to current control only";
            this.applyToCurrentOnlyCheckBox.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // doubleBufferedTableLayoutPanel3
            // 
            this.doubleBufferedTableLayoutPanel3.ColumnCount = 2;
            this.doubleBufferedTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 59.91735F));
            this.doubleBufferedTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40.08265F));
            this.doubleBufferedTableLayoutPanel3.Controls.Add(this.radGroupBox1, 0, 0);
            this.doubleBufferedTableLayoutPanel3.Controls.Add(this.okButton, 0, 4);
            this.doubleBufferedTableLayoutPanel3.Controls.Add(this.cancelButton, 1, 4);
            this.doubleBufferedTableLayoutPanel3.Controls.Add(this.applyToCurrentOnlyCheckBox, 0, 2);
            this.doubleBufferedTableLayoutPanel3.Controls.Add(this.radGroupBox2, 0, 1);
            this.doubleBufferedTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferedTableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.doubleBufferedTableLayoutPanel3.Name = "doubleBufferedTableLayoutPanel3";
            this.doubleBufferedTableLayoutPanel3.RowCount = 5;
            this.doubleBufferedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.doubleBufferedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.doubleBufferedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.doubleBufferedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.doubleBufferedTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.doubleBufferedTableLayoutPanel3.Size = new System.Drawing.Size(242, 330);
            this.doubleBufferedTableLayoutPanel3.TabIndex = 5;
            // 
            // ColorBlendDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(242, 330);
            this.Controls.Add(this.doubleBufferedTableLayoutPanel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorBlendDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Color Blend Dialog";
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.destinationColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.destinationColorLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceColorLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).EndInit();
            this.radGroupBox2.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel2.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorSensitivityRangeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageTresholdLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivitySpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorSensitivityLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorMixRangeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageTresholdRangeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorMixLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mixSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applyToCurrentOnlyCheckBox)).EndInit();
            this.doubleBufferedTableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadLabel destinationColorLabel;
        private Telerik.WinControls.UI.RadLabel sourceColorLabel;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox2;
        private Telerik.WinControls.UI.RadLabel colorMixLabel;
        private Telerik.WinControls.UI.RadLabel imageTresholdLabel;
        private Telerik.WinControls.UI.RadButton okButton;
        private Telerik.WinControls.UI.RadButton cancelButton;
        public Telerik.WinControls.UI.RadColorBox sourceColorBox;
        public Telerik.WinControls.UI.RadColorBox destinationColorBox;
        public Telerik.WinControls.UI.RadSpinEditor mixSpinEditor;
        public Telerik.WinControls.UI.RadSpinEditor thresholdSpinEditor;
        public Telerik.WinControls.UI.RadCheckBox applyToCurrentOnlyCheckBox;
        private Telerik.WinControls.UI.RadLabel colorSensitivityLabel;
        public Telerik.WinControls.UI.RadSpinEditor sensitivitySpinEditor;
        private Telerik.WinControls.UI.RadLabel colorSensitivityRangeLabel;
        private Telerik.WinControls.UI.RadLabel colorMixRangeLabel;
        private Telerik.WinControls.UI.RadLabel imageTresholdRangeLabel;
        private Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel2;
        private Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel3;

    }
}
