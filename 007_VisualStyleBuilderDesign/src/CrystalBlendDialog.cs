/*
 * Lets the user pick an accent palette from a drop-down, create a new one, or edit the selected
 * one, and then close with OK or Cancel. The drop-down is filled from CrystalPalette.AccentColors.
 * Each item carries its palette in Tag and shows a swatch drawn from the palette's Normal colors.
 * One ModifyCrystalPaletteDialog instance serves both create and modify: each click handler loads
 * its fields, shows it modally, and on OK builds a fresh CrystalAccentPalette from its results.
 * Its FormClosing handler blocks an OK close while the name is blank or any color is empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Modal dialog whose result is its DialogResult: OK from the generate button, Cancel from the
    /// cancel button, with the chosen palette left as the drop-down's selected item.
    /// </summary>
    public class CrystalBlendDialog : RadForm
    {
        private System.ComponentModel.IContainer components = null;
        private RadButton generateThemeButton;
        private RadLabel accentLabel;
        private RadButton cancelButton;
        private DoubleBufferedTableLayoutPanel tableLayoutPanel1;
        private RadButton createPaletteButton;
        private RadButton modifyPaletteButton;
        /// <summary>
        /// Public so callers can read the selection; every item's Tag holds a CrystalAccentPalette,
        /// which the modify handler relies on when it casts the Tag.
        /// </summary>
        public RadDropDownList accentColorsDropDownList;
        /// <summary>
        /// Created once and reused for every create and modify, so each handler overwrites all its
        /// fields before showing it.
        /// </summary>
        private ModifyCrystalPaletteDialog modifyPaletteDialog;

        #region Constructors

        public CrystalBlendDialog()
        {
            this.InitializeComponent();

            this.modifyPaletteDialog = new ModifyCrystalPaletteDialog();
            // Subscribed once here; the handler runs on every close of the reused dialog.
            this.modifyPaletteDialog.FormClosing += mModifyPaletteDialog_FormClosing;

            foreach (var item in CrystalPalette.AccentColors)
            {
                // Palettes are matched by Name, so any entry named like Blue is left out, not only
                // the Blue instance itself.
                if (item.Name == CrystalAccentPalette.Blue.Name)
                {
                    continue;
                }

                var dropDownListItem = CreateDropDownListItem(item);
                this.accentColorsDropDownList.Items.Add(dropDownListItem);
            }

            // With the list built in CrystalPalette's static constructor, the items are Green,
            // Purple, Orange, Yellow and Red, so index 2 selects Orange.
            this.accentColorsDropDownList.SelectedIndex = 2;
        }

        #endregion

        #region Events

        private void GenerateThemeButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void CreatePaletteButton_Click(object sender, EventArgs e)
        {
            // Every field is reset to Color.Empty brushes so values from an earlier use of the
            // shared dialog don't carry over; these fail validation until the user sets each
            // color.
            this.modifyPaletteDialog.PaletteName = string.Empty;
            this.modifyPaletteDialog.FocusBrush = new CrystalBrush(Color.Empty);
            this.modifyPaletteDialog.NormalBrush = new CrystalGradientBrush(Color.Empty, Color.Empty);
            this.modifyPaletteDialog.MouseOverBrush = new CrystalGradientBrush(Color.Empty, Color.Empty);
            this.modifyPaletteDialog.SelectedBrush = new CrystalBrush(Color.Empty);
            this.modifyPaletteDialog.PressedBrush = new CrystalBrush(Color.Empty);
            this.modifyPaletteDialog.BasicBrush = new CrystalGradientBrush(Color.Empty, Color.Empty);

            this.modifyPaletteDialog.UpdateLabelImages();
            this.modifyPaletteDialog.Text = "New Palette Dialog";
            this.modifyPaletteDialog.SubmitButtonText = "Create";
            this.modifyPaletteDialog.Icon = this.Icon;
            this.modifyPaletteDialog.StartPosition = FormStartPosition.CenterParent;

            // ShowDialog blocks until the dialog closes; the FormClosing handler has already
            // refused an OK with missing inputs, so OK here means the name and all six brushes
            // passed validation.
            this.modifyPaletteDialog.ShowDialog(this);

            if (this.modifyPaletteDialog.DialogResult == DialogResult.OK)
            {
                CrystalAccentPalette newPalette = new CrystalAccentPalette();
                newPalette.Name = this.modifyPaletteDialog.PaletteName;
                newPalette.Focus = this.modifyPaletteDialog.FocusBrush;
                newPalette.Normal = this.modifyPaletteDialog.NormalBrush;
                newPalette.MouseOver = this.modifyPaletteDialog.MouseOverBrush;
                newPalette.Selected = this.modifyPaletteDialog.SelectedBrush;
                newPalette.Pressed = this.modifyPaletteDialog.PressedBrush;
                newPalette.Basic = this.modifyPaletteDialog.BasicBrush;

                // The new item is appended at the end and becomes the current selection.
                var dropDownListItem = CreateDropDownListItem(newPalette);
                this.accentColorsDropDownList.Items.Add(dropDownListItem);

                this.accentColorsDropDownList.SelectedItem = dropDownListItem;
            }
        }

        private void ModifyPaletteButton_Click(object sender, EventArgs e)
        {
            // The palette in Tag is read here and replaced by a new object on save, so entries
            // shared with CrystalPalette.AccentColors stay as they are.
            var accentPalette = this.accentColorsDropDownList.SelectedItem.Tag as CrystalAccentPalette;

            this.modifyPaletteDialog.PaletteName = accentPalette.Name;
            this.modifyPaletteDialog.FocusBrush = accentPalette.Focus;
            this.modifyPaletteDialog.NormalBrush = accentPalette.Normal;
            this.modifyPaletteDialog.MouseOverBrush = accentPalette.MouseOver;
            this.modifyPaletteDialog.SelectedBrush = accentPalette.Selected;
            this.modifyPaletteDialog.PressedBrush = accentPalette.Pressed;
            this.modifyPaletteDialog.BasicBrush = accentPalette.Basic;

            this.modifyPaletteDialog.UpdateLabelImages();
            this.modifyPaletteDialog.Text = "Modify Palette Dialog";
            this.modifyPaletteDialog.SubmitButtonText = "Save";
            this.modifyPaletteDialog.Icon = this.Icon;
            this.modifyPaletteDialog.StartPosition = FormStartPosition.CenterParent;

            this.modifyPaletteDialog.ShowDialog(this);

            if (this.modifyPaletteDialog.DialogResult == DialogResult.OK)
            {
                accentPalette = new CrystalAccentPalette();
                accentPalette.Name = this.modifyPaletteDialog.PaletteName;
                accentPalette.Focus = this.modifyPaletteDialog.FocusBrush;
                accentPalette.Normal = this.modifyPaletteDialog.NormalBrush;
                accentPalette.MouseOver = this.modifyPaletteDialog.MouseOverBrush;
                accentPalette.Selected = this.modifyPaletteDialog.SelectedBrush;
                accentPalette.Pressed = this.modifyPaletteDialog.PressedBrush;
                accentPalette.Basic = this.modifyPaletteDialog.BasicBrush;
                
                // Only the selected item changes: its Tag, text and swatch move to the new palette
                // while its position in the list is kept.
                this.accentColorsDropDownList.SelectedItem.Tag = accentPalette;
                this.accentColorsDropDownList.SelectedItem.Text = accentPalette.Name;
                this.accentColorsDropDownList.SelectedItem.Image = CreateBitmapFromColor(accentPalette.Normal.MainColor, accentPalette.Normal.SecondaryColor);
            }
        }

        /// <summary>
        /// Checks only when the result is OK; with any other result the close goes ahead unchecked.
        /// </summary>
        private void mModifyPaletteDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.modifyPaletteDialog.DialogResult == DialogResult.OK)
            {
                var areBrushesValid = IsBrushValid(this.modifyPaletteDialog.FocusBrush)
                    && IsBrushValid(this.modifyPaletteDialog.NormalBrush)
                    && IsBrushValid(this.modifyPaletteDialog.MouseOverBrush)
                    && IsBrushValid(this.modifyPaletteDialog.SelectedBrush)
                    && IsBrushValid(this.modifyPaletteDialog.PressedBrush)
                    && IsBrushValid(this.modifyPaletteDialog.BasicBrush);

                // A whitespace-only name counts as missing, just like an empty one.
                if (string.IsNullOrWhiteSpace(this.modifyPaletteDialog.PaletteName) || !areBrushesValid)
                {
                    RadMessageBox.Show("Cannot create/modify palette. All inputs must be set to a valid color.",
                        "Unable to save palette", MessageBoxButtons.OK, RadMessageIcon.Error);
                    // Cancelling the close keeps the dialog open, and resetting DialogResult to
                    // None keeps the OK from standing while the user corrects the inputs.
                    e.Cancel = true;
                    this.modifyPaletteDialog.DialogResult = DialogResult.None;
                }
            }
        }

        #endregion

        /// <summary>
        /// A plain brush is valid once its main color is set; only Color.Empty counts as unset, so
        /// a zero-alpha color made with FromArgb still passes.
        /// </summary>
        private bool IsBrushValid(CrystalBrush brush)
        {
            if (brush.MainColor == Color.Empty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A gradient brush needs both colors; either one left at Color.Empty fails.
        /// </summary>
        private bool IsBrushValid(CrystalGradientBrush brush)
        {
            if (brush.MainColor == Color.Empty || brush.SecondaryColor == Color.Empty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The swatch uses the Normal brush's two colors, so each item previews that palette's
        /// normal-state gradient.
        /// </summary>
        private RadListDataItem CreateDropDownListItem(CrystalAccentPalette palette)
        {
            return new RadListDataItem
            {
                Text = palette.Name,
                Image = CreateBitmapFromColor(palette.Normal.MainColor, palette.Normal.SecondaryColor),
                Tag = palette
            };
        }

        /// <summary>
        /// Returns a new 32×16 bitmap that the caller owns; a null color1 becomes default(Color)
        /// through GetValueOrDefault.
        /// </summary>
        internal static Bitmap CreateBitmapFromColor(Color? color1, Color? color2 = null)
        {
            Bitmap bmp = new Bitmap(32, 16);

            using (Graphics editorGraphics = Graphics.FromImage(bmp))
            {
                using (Brush brush = CreateBrush(color1.GetValueOrDefault(), color2))
                {
                    // The fill starts at x=2 and spans 30×16, leaving a two-pixel blank strip on
                    // the left.
                    Rectangle colorRectangle = new Rectangle(2, 0, bmp.Width - 2, bmp.Height);
                    editorGraphics.FillRectangle(brush, colorRectangle);

                    // DrawRectangle covers width+1 by height+1 pixels, so shrinking to 29×15 keeps
                    // the border at x 2..31 and y 0..15, inside the bitmap.
                    colorRectangle.Width -= 1;
                    colorRectangle.Height -= 1;
                    editorGraphics.DrawRectangle(Pens.DarkGray, colorRectangle);
                }
            }

            return bmp;
        }

        private static Brush CreateBrush(Color color1, Color? color2 = null)
        {
            // Without a second color the swatch is solid. Otherwise it is a vertical gradient from
            // y=0 to y=16, the bitmap's height, with color1 at the top and color2 at the bottom.
            if (!color2.HasValue)
            {
                return new SolidBrush(color1);
            }

            return new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(0, 16), color1, color2.Value);
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the controls in a 4-column, 5-row table that fills the form. The label and
        /// drop-down, the palette buttons and the bottom buttons each sit in a fixed 32-pixel row,
        /// and rows 0 and 3 share the spare height 40% to 60%.
        /// </summary>
        private void InitializeComponent()
        {
            this.generateThemeButton = new RadButton();
            this.accentLabel = new RadLabel();
            this.accentColorsDropDownList = new RadDropDownList();
            this.cancelButton = new RadButton();
            this.tableLayoutPanel1 = new DoubleBufferedTableLayoutPanel();
            this.createPaletteButton = new RadButton();
            this.modifyPaletteButton = new RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.generateThemeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accentColorsDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.createPaletteButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modifyPaletteButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // generateThemeButton
            // 
            this.generateThemeButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel1.SetColumnSpan(this.generateThemeButton, 2);
            this.generateThemeButton.Location = new System.Drawing.Point(89, 96);
            this.generateThemeButton.Name = "generateThemeButton";
            this.generateThemeButton.Size = new System.Drawing.Size(110, 24);
            this.generateThemeButton.TabIndex = 2;
            this.generateThemeButton.Text = "Generate theme";
            this.generateThemeButton.Click += new System.EventHandler(this.GenerateThemeButton_Click);
            // 
            // accentLabel
            // 
            this.accentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.accentLabel.AutoSize = false;
            this.tableLayoutPanel1.SetColumnSpan(this.accentLabel, 2);
            this.accentLabel.Location = new System.Drawing.Point(3, 15);
            this.accentLabel.Name = "accentLabel";
            this.accentLabel.Size = new System.Drawing.Size(152, 25);
            this.accentLabel.TabIndex = 3;
            this.accentLabel.Text = "Accent color";
            this.accentLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // accentColorsDropDownList
            // 
            this.accentColorsDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.accentColorsDropDownList, 2);
            this.accentColorsDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.accentColorsDropDownList.Location = new System.Drawing.Point(161, 17);
            this.accentColorsDropDownList.Name = "accentColorsDropDownList";
            this.accentColorsDropDownList.Size = new System.Drawing.Size(153, 20);
            this.accentColorsDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            this.accentColorsDropDownList.TabIndex = 5;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.Location = new System.Drawing.Point(205, 96);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(109, 24);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36F));
            this.tableLayoutPanel1.Controls.Add(this.accentLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.createPaletteButton, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.modifyPaletteButton, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.accentColorsDropDownList, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.generateThemeButton, 1, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(317, 125);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // createPaletteButton
            // 
            this.createPaletteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.createPaletteButton, 2);
            this.createPaletteButton.Location = new System.Drawing.Point(3, 46);
            this.createPaletteButton.Name = "createPaletteButton";
            this.createPaletteButton.Size = new System.Drawing.Size(152, 24);
            this.createPaletteButton.TabIndex = 6;
            this.createPaletteButton.Text = "Create new palette";
            this.createPaletteButton.Click += new System.EventHandler(this.CreatePaletteButton_Click);
            // 
            // modifyPaletteButton
            // 
            this.modifyPaletteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.modifyPaletteButton, 2);
            this.modifyPaletteButton.Location = new System.Drawing.Point(161, 46);
            this.modifyPaletteButton.Name = "modifyPaletteButton";
            this.modifyPaletteButton.Size = new System.Drawing.Size(153, 24);
            this.modifyPaletteButton.TabIndex = 7;
            this.modifyPaletteButton.Text = "Modify selected palette";
            this.modifyPaletteButton.Click += new System.EventHandler(this.ModifyPaletteButton_Click);
            // 
            // CrystalBlendDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 125);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CrystalBlendDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.Text = "Crystal Blend Dialog";
            ((System.ComponentModel.ISupportInitialize)(this.generateThemeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accentLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accentColorsDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.createPaletteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modifyPaletteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
