/*
 * Lets the user pick a Fluent accent palette from a drop-down, create a new one or edit the
 * selected one, then confirm with OK or cancel. Each drop-down item keeps its palette object in
 * Tag, shows the palette name as text and shows a swatch of the normal color as its image. The
 * create and modify handlers share one ModifyFluentPaletteDialog. Each handler loads that dialog's
 * fields, shows it modally and, on OK, builds a fresh palette from what was entered. A FormClosing
 * handler on that dialog blocks an OK close until every input is set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class FluentBlendDialog : RadForm
    {
        /// <summary>
        /// One instance serves both create and modify, and its FormClosing validator is attached
        /// once in the constructor, so both paths get the same input check.
        /// </summary>
        private ModifyFluentPaletteDialog modifyPaletteDialog;

        public FluentBlendDialog()
        {
            this.InitializeComponent();

            this.modifyPaletteDialog = new ModifyFluentPaletteDialog();
            this.modifyPaletteDialog.FormClosing += this.mModifyPaletteDialog_FormClosing;

            foreach (FluentAccentPalette palette in FluentPalette.AccentColors)
            {
                RadListDataItem item = this.CreateDropDownListItem(palette);
                this.accentColorsDropDownList.Items.Add(item);
            }

            // With the default AccentColors list, index 2 is Orange; because AccentColors has a
            // public setter, a replaced list may hold something else at that index.
            this.accentColorsDropDownList.SelectedIndex = 2;
        }

        void GenerateThemeButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void CreatePaletteButton_Click(object sender, EventArgs e)
        {
            // Inputs are reset to empty values so the closing validator refuses an OK until the
            // user sets the name and all four colors.
            this.modifyPaletteDialog.PaletteName = String.Empty;
            this.modifyPaletteDialog.NormalColor = this.modifyPaletteDialog.HoverColor = this.modifyPaletteDialog.PressedColor = this.modifyPaletteDialog.FocusColor = Color.Empty;
            this.modifyPaletteDialog.Text = "New Palette Dialog";
            this.modifyPaletteDialog.SubmitButtonText = "Create";
            this.modifyPaletteDialog.Icon = this.Icon;
            this.modifyPaletteDialog.StartPosition = FormStartPosition.CenterParent;
            this.modifyPaletteDialog.ShowDialog(this);

            // An OK result here always comes with a non-blank name and four non-empty colors,
            // because the FormClosing handler resets the result to None in any other case.
            if (this.modifyPaletteDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                FluentAccentPalette newPalette = new FluentAccentPalette();
                newPalette.Name = this.modifyPaletteDialog.PaletteName;
                newPalette.NormalColor = this.modifyPaletteDialog.NormalColor;
                newPalette.HoverColor = this.modifyPaletteDialog.HoverColor;
                newPalette.PressedColor = this.modifyPaletteDialog.PressedColor;
                newPalette.FocusColor = this.modifyPaletteDialog.FocusColor;

                RadListDataItem item = this.CreateDropDownListItem(newPalette);
                this.accentColorsDropDownList.Items.Add(item);
                // Selecting the new item makes it the current choice in the drop-down.
                this.accentColorsDropDownList.SelectedItem = item;
            }
        }

        private void ModifyPaletteButton_Click(object sender, EventArgs e)
        {
            // The palette in Tag is read here and replaced by a new object on submit, so built-in
            // palettes shared through FluentPalette.AccentColors stay as they are.
            FluentAccentPalette palette = this.accentColorsDropDownList.SelectedItem.Tag as FluentAccentPalette;

            this.modifyPaletteDialog.PaletteName = palette.Name;
            this.modifyPaletteDialog.NormalColor = palette.NormalColor;
            this.modifyPaletteDialog.HoverColor = palette.HoverColor;
            this.modifyPaletteDialog.PressedColor = palette.PressedColor;
            this.modifyPaletteDialog.FocusColor = palette.FocusColor;
            this.modifyPaletteDialog.Text = "Modify Palette Dialog";
            this.modifyPaletteDialog.SubmitButtonText = "Modify";
            this.modifyPaletteDialog.Icon = this.Icon;
            this.modifyPaletteDialog.StartPosition = FormStartPosition.CenterParent;
            this.modifyPaletteDialog.ShowDialog(this);

            if (this.modifyPaletteDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                palette = new FluentAccentPalette();
                palette.Name = this.modifyPaletteDialog.PaletteName;
                palette.NormalColor = this.modifyPaletteDialog.NormalColor;
                palette.HoverColor = this.modifyPaletteDialog.HoverColor;
                palette.PressedColor = this.modifyPaletteDialog.PressedColor;
                palette.FocusColor = this.modifyPaletteDialog.FocusColor;

                // Tag, Text and Image are replaced together, so the item matches the layout
                // CreateDropDownListItem gives new items.
                this.accentColorsDropDownList.SelectedItem.Tag = palette;
                this.accentColorsDropDownList.SelectedItem.Text = palette.Name;
                this.accentColorsDropDownList.SelectedItem.Image = CreateBitmapFromColor(palette.NormalColor);
            }
        }

        /// <summary>
        /// Checks only closes with an OK result, so cancelling or closing the window passes
        /// through. On bad input it cancels the close and sets DialogResult back to None, so the
        /// dialog does not report OK while it stays open.
        /// </summary>
        private void mModifyPaletteDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.modifyPaletteDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if (String.IsNullOrWhiteSpace(this.modifyPaletteDialog.PaletteName) ||
                    this.modifyPaletteDialog.NormalColor == Color.Empty ||
                    this.modifyPaletteDialog.HoverColor == Color.Empty ||
                    this.modifyPaletteDialog.PressedColor == Color.Empty ||
                    this.modifyPaletteDialog.FocusColor == Color.Empty)
                {
                    RadMessageBox.Show("Cannot create/modify palette. All inputs must be set.", "Unable to save palette", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                    e.Cancel = true;
                    this.modifyPaletteDialog.DialogResult = System.Windows.Forms.DialogResult.None;
                }
            }
        }
        
        /// <summary>
        /// Text shows the palette name, Image shows a swatch of the normal color, and Tag holds the
        /// palette object the handlers read back.
        /// </summary>
        private RadListDataItem CreateDropDownListItem(FluentAccentPalette palette)
        {
            RadListDataItem item = new RadListDataItem()
            {
                Text = palette.Name,
                Image = this.CreateBitmapFromColor(palette.NormalColor),
                Tag = palette,
            };
            return item;
        }

        /// <summary>
        /// The fill rectangle starts at x = 2 with width 30, so it covers pixels 2 to 31 over the
        /// full height of 16 and leaves a transparent 2-pixel gap on the left. A 1-pixel
        /// DrawRectangle reaches x + width and y + height, so the outline is shrunk to 29 by 15 and
        /// ends on pixel 31, 15 instead of falling off the bitmap.
        /// </summary>
        private Bitmap CreateBitmapFromColor(Color color)
        {
            Bitmap bitmap = new Bitmap(32, 16);

            using (Graphics g = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(color))
            {
                Rectangle rectangle = new Rectangle(2, 0, bitmap.Width - 2, bitmap.Height);
                g.FillRectangle(brush, rectangle);

                rectangle.Width -= 1;
                rectangle.Height -= 1;
                g.DrawRectangle(Pens.DarkGray, rectangle);
            }

            return bitmap;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid has four columns and five rows. Rows 1, 2 and 4 are fixed at 32 pixels, and
        /// rows 0 and 3 split the remaining 29 pixels 40/60, pushing the label/drop-down row and
        /// the create/modify row toward the top. Most controls span two columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.generateThemeButton = new Telerik.WinControls.UI.RadButton();
            this.accentLabel = new Telerik.WinControls.UI.RadLabel();
            this.accentColorsDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.cancelButton = new Telerik.WinControls.UI.RadButton();
            this.tableLayoutPanel1 = new Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel();
            this.createPaletteButton = new Telerik.WinControls.UI.RadButton();
            this.modifyPaletteButton = new Telerik.WinControls.UI.RadButton();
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
            this.generateThemeButton.Click += new System.EventHandler(GenerateThemeButton_Click);
            // 
            // accentLabel
            // 
            this.accentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            this.cancelButton.Click += new System.EventHandler(CancelButton_Click);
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
            this.createPaletteButton.Click += new System.EventHandler(CreatePaletteButton_Click);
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
            this.modifyPaletteButton.Click += new System.EventHandler(ModifyPaletteButton_Click);
            // 
            // FluentBlendDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 125);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FluentBlendDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.Text = "Fluent Blend Dialog";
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

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadButton generateThemeButton;
        private Telerik.WinControls.UI.RadLabel accentLabel;
        /// <summary>
        /// Unlike the other controls, this one is public, so code outside the form can read the
        /// selected item and the palette in its Tag.
        /// </summary>
        public Telerik.WinControls.UI.RadDropDownList accentColorsDropDownList;
        private Telerik.WinControls.UI.RadButton cancelButton;
        private Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadButton createPaletteButton;
        private Telerik.WinControls.UI.RadButton modifyPaletteButton;
    }
}
