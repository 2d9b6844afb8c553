/*
 * A modal dialog for editing a named palette made of six crystal brushes: focus, normal,
 * mouse-over, selected, pressed and basic. The caller sets PaletteName and the brush properties,
 * calls UpdateLabelImages so the swatches match, shows the dialog, and on OK reads the properties
 * back. Each Modify button opens a ModifyCrystalBrushDialog seeded with that brush's current
 * colors. On OK it replaces the brush and redraws only that row's swatch. Normal, mouse-over and
 * basic are edited as two-color gradients, while focus, pressed and selected pass Color.Empty as
 * the second color with the flag false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class ModifyCrystalPaletteDialog : RadForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The single table that hosts every control on the form, laid out in InitializeComponent.
        /// </summary>
        private DoubleBufferedTableLayoutPanel tableLayoutPanel1;
        private RadLabel radLabel1;
        private RadButton okButton;
        private RadLabel radLabel4;
        private RadLabel radLabel3;
        private RadLabel radLabel2;
        private RadButton cancelButton;
        private RadLabel radLabel5;
        private RadTextBox paletteNameTextBox;
        private RadLabel radLabel6;
        private RadLabel radLabel7;
        /// <summary>
        /// Swatch labels in the middle column; their Image is the only visual feedback of each
        /// brush's colors.
        /// </summary>
        private RadLabel basicLabel;
        private RadLabel selectedLabel;
        private RadLabel focusLabel;
        private RadLabel pressedLabel;
        private RadLabel hoverLabel;
        private RadLabel normalLabel;
        private RadButton basicButton;
        private RadButton selectedButton;
        private RadButton focusButton;
        private RadButton pressedButton;
        private RadButton hoverButton;
        private RadButton normalButton;

        /// <summary>
        /// InitializeComponent must run first because the PaletteName setter writes into
        /// paletteNameTextBox. The Color.Empty brushes give every handler and UpdateLabelImages a
        /// non-null brush to read. Swatches stay blank until the caller invokes UpdateLabelImages.
        /// </summary>
        public ModifyCrystalPaletteDialog()
        {
            InitializeComponent();
            this.PaletteName = string.Empty;
            this.FocusBrush = new CrystalBrush(Color.Empty);
            this.NormalBrush = new CrystalGradientBrush(Color.Empty, Color.Empty);
            this.MouseOverBrush = new CrystalGradientBrush(Color.Empty, Color.Empty);
            this.SelectedBrush = new CrystalBrush(Color.Empty);
            this.PressedBrush = new CrystalBrush(Color.Empty);
            this.BasicBrush = new CrystalGradientBrush(Color.Empty, Color.Empty);
        }

        /// <summary>
        /// Passes straight through to okButton, so the confirming button can be relabelled;
        /// InitializeComponent sets it to "Create".
        /// </summary>
        public string SubmitButtonText
        {
            get { return this.okButton.Text; }
            set { this.okButton.Text = value; }
        }

        /// <summary>
        /// Kept only in the text box, so reading it after the dialog closes returns whatever the
        /// user typed.
        /// </summary>
        public string PaletteName
        {
            get { return this.paletteNameTextBox.Text; }
            set { this.paletteNameTextBox.Text = value; }
        }

        /// <summary>
        /// Assigning these from outside does not refresh the swatches.
        /// </summary>
        public CrystalBrush FocusBrush { get; set; }
        public CrystalGradientBrush NormalBrush { get; set; }
        public CrystalGradientBrush MouseOverBrush { get; set; }
        public CrystalBrush SelectedBrush { get; set; }
        public CrystalBrush PressedBrush { get; set; }
        public CrystalGradientBrush BasicBrush { get; set; }
        /// <summary>
        /// Gradient brushes send both colors as nullable arguments; single-color brushes send only
        /// MainColor, matching how the button handlers redraw each row.
        /// </summary>
        public void UpdateLabelImages()
        {
            this.focusLabel.Image = CrystalBlendDialog.CreateBitmapFromColor(this.FocusBrush.MainColor);
            this.normalLabel.Image = CrystalBlendDialog.CreateBitmapFromColor((Color?)this.NormalBrush.MainColor, (Color?)this.NormalBrush.SecondaryColor);
            this.hoverLabel.Image = CrystalBlendDialog.CreateBitmapFromColor((Color?)this.MouseOverBrush.MainColor, (Color?)this.MouseOverBrush.SecondaryColor);
            this.pressedLabel.Image = CrystalBlendDialog.CreateBitmapFromColor(this.PressedBrush.MainColor);
            this.selectedLabel.Image = CrystalBlendDialog.CreateBitmapFromColor(this.SelectedBrush.MainColor);
            this.basicLabel.Image = CrystalBlendDialog.CreateBitmapFromColor((Color?)this.BasicBrush.MainColor, (Color?)this.BasicBrush.SecondaryColor);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The result closes the modal dialog unless the closing is cancelled; a Close() after
            // it would close the dialog anyway.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel sets the result and also closes explicitly.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Single-color edit: the secondary color is seeded with Color.Empty and the flag is false.
        /// The stored brush still takes form.SecondaryColor, but the swatch shows only MainColor.
        /// Any result other than OK leaves the brush untouched.
        /// </summary>
        private void focusButton_Click(object sender, EventArgs e)
        {
            ModifyCrystalBrushDialog form = new ModifyCrystalBrushDialog(this.FocusBrush.MainColor, Color.Empty, false);
            if (DialogResult.OK == form.ShowDialog())
            {
                this.FocusBrush = new CrystalGradientBrush(form.MainColor, form.SecondaryColor);
                this.focusLabel.Image = CrystalBlendDialog.CreateBitmapFromColor(this.FocusBrush.MainColor);
            }
        }

        /// <summary>
        /// Gradient edit: both current colors seed the editor, and both are drawn into the swatch.
        /// </summary>
        private void normalButton_Click(object sender, EventArgs e)
        {
            ModifyCrystalBrushDialog form = new ModifyCrystalBrushDialog(this.NormalBrush.MainColor, this.NormalBrush.SecondaryColor, true);
            if (DialogResult.OK == form.ShowDialog())
            {
                this.NormalBrush = new CrystalGradientBrush(form.MainColor, form.SecondaryColor);
                this.normalLabel.Image = CrystalBlendDialog.CreateBitmapFromColor((Color?)this.NormalBrush.MainColor, (Color?)this.NormalBrush.SecondaryColor);
            }
        }

        /// <summary>
        /// Same gradient flow as normal, applied to MouseOverBrush and hoverLabel.
        /// </summary>
        private void hoverButton_Click(object sender, EventArgs e)
        {
            ModifyCrystalBrushDialog form = new ModifyCrystalBrushDialog(this.MouseOverBrush.MainColor, this.MouseOverBrush.SecondaryColor, true);
            if (DialogResult.OK == form.ShowDialog())
            {
                this.MouseOverBrush = new CrystalGradientBrush(form.MainColor, form.SecondaryColor);
                this.hoverLabel.Image = CrystalBlendDialog.CreateBitmapFromColor((Color?)this.MouseOverBrush.MainColor, (Color?)this.MouseOverBrush.SecondaryColor);
            }
        }

        /// <summary>
        /// Single-color flow like focus, for PressedBrush.
        /// </summary>
        private void pressedButton_Click(object sender, EventArgs e)
        {
            ModifyCrystalBrushDialog form = new ModifyCrystalBrushDialog(this.PressedBrush.MainColor, Color.Empty, false);
            if (DialogResult.OK == form.ShowDialog())
            {
                this.PressedBrush = new CrystalGradientBrush(form.MainColor, form.SecondaryColor);
                this.pressedLabel.Image = CrystalBlendDialog.CreateBitmapFromColor(this.PressedBrush.MainColor);
            }
        }

        /// <summary>
        /// Single-color flow like focus, for SelectedBrush.
        /// </summary>
        private void selectedButton_Click(object sender, EventArgs e)
        {
            ModifyCrystalBrushDialog form = new ModifyCrystalBrushDialog(this.SelectedBrush.MainColor, Color.Empty, false);
            if (DialogResult.OK == form.ShowDialog())
            {
                this.SelectedBrush = new CrystalGradientBrush(form.MainColor, form.SecondaryColor);
                this.selectedLabel.Image = CrystalBlendDialog.CreateBitmapFromColor(this.SelectedBrush.MainColor);
            }
        }

        /// <summary>
        /// Gradient flow like normal, for BasicBrush.
        /// </summary>
        private void basicButton_Click(object sender, EventArgs e)
        {
            ModifyCrystalBrushDialog form = new ModifyCrystalBrushDialog(this.BasicBrush.MainColor, this.BasicBrush.SecondaryColor, true);
            if (DialogResult.OK == form.ShowDialog())
            {
                this.BasicBrush = new CrystalGradientBrush(form.MainColor, form.SecondaryColor);
                this.basicLabel.Image = CrystalBlendDialog.CreateBitmapFromColor((Color?)this.BasicBrush.MainColor, (Color?)this.BasicBrush.SecondaryColor);
            }
        }

        /// <summary>
        /// The container is released only when disposing and not null; base.Dispose handles the
        /// form's own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a table with 3 columns and 10 rows: captions in column 0, swatches in column 1
        /// and Modify buttons in column 2. Rows 1–7 hold name, normal, hover, pressed, focus,
        /// selected and basic, and row 9 holds the buttons, each 32 px tall. Rows 0 and 8 split the
        /// leftover height 30/70. The name box and OK span two columns. BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout defer layout until all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new DoubleBufferedTableLayoutPanel();
            basicLabel = new RadLabel();
            selectedLabel = new RadLabel();
            focusLabel = new RadLabel();
            pressedLabel = new RadLabel();
            hoverLabel = new RadLabel();
            normalLabel = new RadLabel();
            basicButton = new RadButton();
            selectedButton = new RadButton();
            focusButton = new RadButton();
            pressedButton = new RadButton();
            hoverButton = new RadButton();
            radLabel5 = new RadLabel();
            radLabel3 = new RadLabel();
            radLabel2 = new RadLabel();
            radLabel1 = new RadLabel();
            paletteNameTextBox = new RadTextBox();
            radLabel4 = new RadLabel();
            radLabel7 = new RadLabel();
            radLabel6 = new RadLabel();
            normalButton = new RadButton();
            cancelButton = new RadButton();
            okButton = new RadButton();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)basicLabel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)selectedLabel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)focusLabel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pressedLabel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)hoverLabel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)normalLabel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)basicButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)selectedButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)focusButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pressedButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)hoverButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)paletteNameTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)normalButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cancelButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)okButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 36.21795f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25.32051f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 38.46154f));
            tableLayoutPanel1.Controls.Add(basicLabel, 1, 7);
            tableLayoutPanel1.Controls.Add(selectedLabel, 1, 6);
            tableLayoutPanel1.Controls.Add(focusLabel, 1, 5);
            tableLayoutPanel1.Controls.Add(pressedLabel, 1, 4);
            tableLayoutPanel1.Controls.Add(hoverLabel, 1, 3);
            tableLayoutPanel1.Controls.Add(normalLabel, 1, 2);
            tableLayoutPanel1.Controls.Add(basicButton, 2, 7);
            tableLayoutPanel1.Controls.Add(selectedButton, 2, 6);
            tableLayoutPanel1.Controls.Add(focusButton, 2, 5);
            tableLayoutPanel1.Controls.Add(pressedButton, 2, 4);
            tableLayoutPanel1.Controls.Add(hoverButton, 2, 3);
            tableLayoutPanel1.Controls.Add(radLabel5, 0, 1);
            tableLayoutPanel1.Controls.Add(radLabel3, 0, 4);
            tableLayoutPanel1.Controls.Add(radLabel2, 0, 3);
            tableLayoutPanel1.Controls.Add(radLabel1, 0, 2);
            tableLayoutPanel1.Controls.Add(paletteNameTextBox, 1, 1);
            tableLayoutPanel1.Controls.Add(radLabel4, 0, 5);
            tableLayoutPanel1.Controls.Add(radLabel7, 0, 7);
            tableLayoutPanel1.Controls.Add(radLabel6, 0, 6);
            tableLayoutPanel1.Controls.Add(normalButton, 2, 2);
            tableLayoutPanel1.Controls.Add(cancelButton, 2, 9);
            tableLayoutPanel1.Controls.Add(okButton, 0, 9);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 10;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 70f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            tableLayoutPanel1.Size = new System.Drawing.Size(278, 270);
            tableLayoutPanel1.TabIndex = 0;
            basicLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            basicLabel.AutoSize = false;
            basicLabel.Location = new System.Drawing.Point(103, 199);
            basicLabel.Name = "basicLabel";
            basicLabel.Size = new System.Drawing.Size(64, 26);
            basicLabel.TabIndex = 2;
            selectedLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            selectedLabel.AutoSize = false;
            selectedLabel.Location = new System.Drawing.Point(103, 167);
            selectedLabel.Name = "selectedLabel";
            selectedLabel.Size = new System.Drawing.Size(64, 26);
            selectedLabel.TabIndex = 2;
            focusLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            focusLabel.AutoSize = false;
            focusLabel.Location = new System.Drawing.Point(103, 135);
            focusLabel.Name = "focusLabel";
            focusLabel.Size = new System.Drawing.Size(64, 26);
            focusLabel.TabIndex = 2;
            pressedLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pressedLabel.AutoSize = false;
            pressedLabel.Location = new System.Drawing.Point(103, 103);
            pressedLabel.Name = "pressedLabel";
            pressedLabel.Size = new System.Drawing.Size(64, 26);
            pressedLabel.TabIndex = 2;
            hoverLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            hoverLabel.AutoSize = false;
            hoverLabel.Location = new System.Drawing.Point(103, 71);
            hoverLabel.Name = "hoverLabel";
            hoverLabel.Size = new System.Drawing.Size(64, 26);
            hoverLabel.TabIndex = 2;
            normalLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            normalLabel.AutoSize = false;
            normalLabel.Location = new System.Drawing.Point(103, 39);
            normalLabel.Name = "normalLabel";
            normalLabel.Size = new System.Drawing.Size(64, 26);
            normalLabel.TabIndex = 1;
            basicButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            basicButton.Location = new System.Drawing.Point(173, 200);
            basicButton.Name = "basicButton";
            basicButton.Size = new System.Drawing.Size(102, 24);
            basicButton.TabIndex = 10;
            basicButton.Text = "Modify";
            basicButton.Click += new EventHandler(basicButton_Click);
            selectedButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            selectedButton.Location = new System.Drawing.Point(173, 168);
            selectedButton.Name = "selectedButton";
            selectedButton.Size = new System.Drawing.Size(102, 24);
            selectedButton.TabIndex = 10;
            selectedButton.Text = "Modify";
            selectedButton.Click += new EventHandler(selectedButton_Click);
            focusButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            focusButton.Location = new System.Drawing.Point(173, 136);
            focusButton.Name = "focusButton";
            focusButton.Size = new System.Drawing.Size(102, 24);
            focusButton.TabIndex = 10;
            focusButton.Text = "Modify";
            focusButton.Click += new EventHandler(focusButton_Click);
            pressedButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            pressedButton.Location = new System.Drawing.Point(173, 104);
            pressedButton.Name = "pressedButton";
            pressedButton.Size = new System.Drawing.Size(102, 24);
            pressedButton.TabIndex = 10;
            pressedButton.Text = "Modify";
            pressedButton.Click += new EventHandler(pressedButton_Click);
            hoverButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            hoverButton.Location = new System.Drawing.Point(173, 72);
            hoverButton.Name = "hoverButton";
            hoverButton.Size = new System.Drawing.Size(102, 24);
            hoverButton.TabIndex = 9;
            hoverButton.Text = "Modify";
            hoverButton.Click += new EventHandler(hoverButton_Click);
            radLabel5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            radLabel5.AutoSize = false;
            radLabel5.Location = new System.Drawing.Point(3, 7);
            radLabel5.Name = "radLabel5";
            radLabel5.Size = new System.Drawing.Size(94, 26);
            radLabel5.TabIndex = 1;
            radLabel5.Text = "Palette name";
            radLabel3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            radLabel3.AutoSize = false;
            radLabel3.Location = new System.Drawing.Point(3, 103);
            radLabel3.Name = "radLabel3";
            radLabel3.Size = new System.Drawing.Size(94, 26);
            radLabel3.TabIndex = 2;
            radLabel3.Text = "Pressed";
            radLabel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            radLabel2.AutoSize = false;
            radLabel2.Location = new System.Drawing.Point(3, 71);
            radLabel2.Name = "radLabel2";
            radLabel2.Size = new System.Drawing.Size(94, 26);
            radLabel2.TabIndex = 1;
            radLabel2.Text = "Hover";
            radLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            radLabel1.AutoSize = false;
            radLabel1.Location = new System.Drawing.Point(3, 39);
            radLabel1.Name = "radLabel1";
            radLabel1.Size = new System.Drawing.Size(94, 26);
            radLabel1.TabIndex = 0;
            radLabel1.Text = "Normal";
            paletteNameTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.SetColumnSpan(paletteNameTextBox, 2);
            paletteNameTextBox.Location = new System.Drawing.Point(103, 10);
            paletteNameTextBox.Name = "paletteNameTextBox";
            paletteNameTextBox.Size = new System.Drawing.Size(172, 20);
            paletteNameTextBox.TabIndex = 7;
            radLabel4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            radLabel4.AutoSize = false;
            radLabel4.Location = new System.Drawing.Point(3, 135);
            radLabel4.Name = "radLabel4";
            radLabel4.Size = new System.Drawing.Size(94, 26);
            radLabel4.TabIndex = 3;
            radLabel4.Text = "Focus";
            radLabel7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            radLabel7.AutoSize = false;
            radLabel7.Location = new System.Drawing.Point(3, 199);
            radLabel7.Name = "radLabel7";
            radLabel7.Size = new System.Drawing.Size(94, 26);
            radLabel7.TabIndex = 4;
            radLabel7.Text = "Basic";
            radLabel6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            radLabel6.AutoSize = false;
            radLabel6.Location = new System.Drawing.Point(3, 167);
            radLabel6.Name = "radLabel6";
            radLabel6.Size = new System.Drawing.Size(94, 26);
            radLabel6.TabIndex = 4;
            radLabel6.Text = "Selected";
            normalButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            normalButton.Location = new System.Drawing.Point(173, 40);
            normalButton.Name = "normalButton";
            normalButton.Size = new System.Drawing.Size(102, 24);
            normalButton.TabIndex = 8;
            normalButton.Text = "Modify";
            normalButton.Click += new EventHandler(normalButton_Click);
            cancelButton.Anchor = AnchorStyles.Right;
            cancelButton.Location = new System.Drawing.Point(175, 241);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(100, 24);
            cancelButton.TabIndex = 5;
            cancelButton.Text = "Cancel";
            cancelButton.Click += new EventHandler(CancelButton_Click);
            okButton.Anchor = AnchorStyles.Right;
            tableLayoutPanel1.SetColumnSpan(okButton, 2);
            okButton.Location = new System.Drawing.Point(67, 241);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(100, 24);
            okButton.TabIndex = 6;
            okButton.Text = "Create";
            okButton.Click += new EventHandler(OkButton_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(278, 270);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ModifyCrystalPaletteDialog";
            RootElement.ApplyShapeToControl = true;
            ShowInTaskbar = false;
            Text = "Modify Crystal Palette Dialog";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)basicLabel).EndInit();
            ((System.ComponentModel.ISupportInitialize)selectedLabel).EndInit();
            ((System.ComponentModel.ISupportInitialize)focusLabel).EndInit();
            ((System.ComponentModel.ISupportInitialize)pressedLabel).EndInit();
            ((System.ComponentModel.ISupportInitialize)hoverLabel).EndInit();
            ((System.ComponentModel.ISupportInitialize)normalLabel).EndInit();
            ((System.ComponentModel.ISupportInitialize)basicButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)selectedButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)focusButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)pressedButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)hoverButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel5).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel3).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel2).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel1).EndInit();
            ((System.ComponentModel.ISupportInitialize)paletteNameTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel4).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel7).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel6).EndInit();
            ((System.ComponentModel.ISupportInitialize)normalButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)cancelButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)okButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
    }
}
