/*
 * Lets the user pick an accent palette from a drop-down and close with OK or Cancel, and lets them
 * create or edit palettes through one reused ModifyOffice2019PaletteDialog. Each drop-down item
 * carries its Office2019AccentPalette in Tag, its name as Text and a swatch of NormalColor as
 * Image. The create and modify handlers fill the child dialog's fields, show it modally, and on OK
 * build a palette from those fields. The child's FormClosing handler keeps the child open on an OK
 * close while any field is blank.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
	public partial class Office2019BlendDialog : RadForm
	{
		/// <summary>
		/// Built once in the constructor and shared by both palette handlers, so each handler must
		/// set every field before showing it.
		/// </summary>
		private ModifyOffice2019PaletteDialog modifyPaletteDialog;

		public Office2019BlendDialog()
		{
			this.InitializeComponent();

			this.modifyPaletteDialog = new ModifyOffice2019PaletteDialog();
			this.modifyPaletteDialog.FormClosing += this.mModifyPaletteDialog_FormClosing;

			// Items keep the enumeration order of AccentColors, since the designer sets SortStyle
			// to None.
			foreach (var item in Office2019Palette.AccentColors)
			{
				RadListDataItem dropDownItem = this.CreateDropDownListItem(item);
				this.accentColorsDropDownList.Items.Add(dropDownItem);
			}

			// Index 2 is the third entry of AccentColors.
			this.accentColorsDropDownList.SelectedIndex = 2;
		}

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
			// Every field is cleared so values from an earlier edit don't prefill a new palette,
			// and so the closing check rejects OK until the user sets them all.
			this.modifyPaletteDialog.PaletteName = string.Empty;
			this.modifyPaletteDialog.NormalColor = this.modifyPaletteDialog.MouseOverBackgroundColor = this.modifyPaletteDialog.PressedColor = this.modifyPaletteDialog.MouseOverBorderColor = Color.Empty;
			this.modifyPaletteDialog.Text = "New Palette Dialog";
			this.modifyPaletteDialog.SubmitButtonText = "Create";
			this.modifyPaletteDialog.Icon = this.Icon;
			this.modifyPaletteDialog.StartPosition = FormStartPosition.CenterParent;

			// ShowDialog blocks until the child closes, so its DialogResult below is final.
			this.modifyPaletteDialog.ShowDialog(this);

			if (this.modifyPaletteDialog.DialogResult == DialogResult.OK)
			{
				var palette = new Office2019AccentPalette();
				palette.Name = this.modifyPaletteDialog.PaletteName;
				palette.NormalColor = this.modifyPaletteDialog.NormalColor;
				palette.MouseOverBackgroundColor = this.modifyPaletteDialog.MouseOverBackgroundColor;
				palette.MouseOverBorderColor = this.modifyPaletteDialog.MouseOverBorderColor;
				palette.PressedColor = this.modifyPaletteDialog.PressedColor;

				var dropDownItem = this.CreateDropDownListItem(palette);
				this.accentColorsDropDownList.Items.Add(dropDownItem);
				// Selecting the new item makes it the current choice and the target of a later
				// modify.
				this.accentColorsDropDownList.SelectedItem = dropDownItem;
			}
		}

		private void ModifyPaletteButton_Click(object sender, EventArgs e)
		{
			// The palette in Tag is read here and replaced by a new object on submit.
			var palette = this.accentColorsDropDownList.SelectedItem.Tag as Office2019AccentPalette;

			// Preloads the dialog with the selected palette's current values for editing.
			this.modifyPaletteDialog.PaletteName = palette.Name;
			this.modifyPaletteDialog.NormalColor = palette.NormalColor;
			this.modifyPaletteDialog.MouseOverBackgroundColor = palette.MouseOverBackgroundColor;
			this.modifyPaletteDialog.MouseOverBorderColor = palette.MouseOverBorderColor;
			this.modifyPaletteDialog.PressedColor = palette.PressedColor;
			this.modifyPaletteDialog.Text = "Modify Palette Dialog";
			this.modifyPaletteDialog.SubmitButtonText = "Modify";
			this.modifyPaletteDialog.Icon = this.Icon;
			this.modifyPaletteDialog.StartPosition = FormStartPosition.CenterParent;
			this.modifyPaletteDialog.ShowDialog(this);

			if (this.modifyPaletteDialog.DialogResult == DialogResult.OK)
			{
				palette = new Office2019AccentPalette();
				palette.Name = this.modifyPaletteDialog.PaletteName;
				palette.NormalColor = this.modifyPaletteDialog.NormalColor;
				palette.MouseOverBackgroundColor = this.modifyPaletteDialog.MouseOverBackgroundColor;
				palette.MouseOverBorderColor = this.modifyPaletteDialog.MouseOverBorderColor;
				palette.PressedColor = this.modifyPaletteDialog.PressedColor;

				// Text and Image are refreshed too, so the list shows the new name and a swatch
				// rebuilt from the new NormalColor.
				this.accentColorsDropDownList.SelectedItem.Tag = palette;
				this.accentColorsDropDownList.SelectedItem.Text = palette.Name;
				this.accentColorsDropDownList.SelectedItem.Image = this.CreateBitmapFromColor(palette.NormalColor);
			}
		}

		/// <summary>
		/// Only OK closes are checked; Cancel closes pass through. Color.Empty matches only an
		/// unset color, so a chosen black or transparent color still passes.
		/// </summary>
		private void mModifyPaletteDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.modifyPaletteDialog.DialogResult == DialogResult.OK)
			{
				if (string.IsNullOrWhiteSpace(this.modifyPaletteDialog.PaletteName) ||
					this.modifyPaletteDialog.NormalColor == Color.Empty ||
					this.modifyPaletteDialog.MouseOverBackgroundColor == Color.Empty ||
					this.modifyPaletteDialog.PressedColor == Color.Empty ||
					this.modifyPaletteDialog.MouseOverBorderColor == Color.Empty)
				{
					RadMessageBox.Show("Cannot create/modify palette. All inputs must be set.", "Unable to save palette", MessageBoxButtons.OK, RadMessageIcon.Error);
					e.Cancel = true;
					// Clearing the result keeps it from reading OK while the dialog stays open
					// after e.Cancel.
					this.modifyPaletteDialog.DialogResult = DialogResult.None;
				}
			}
		}

		private RadListDataItem CreateDropDownListItem(Office2019AccentPalette palette)
		{
			var item = new RadListDataItem();
			item.Text = palette.Name;
			item.Image = this.CreateBitmapFromColor(palette.NormalColor);
			item.Tag = palette;

			return item;
		}

		/// <summary>
		/// Builds a 32x16 swatch whose fill starts at x=2, leaving a two-pixel transparent left
		/// margin.
		/// </summary>
		private Bitmap CreateBitmapFromColor(Color color)
		{
			var bitmap = new Bitmap(32, 16);

			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				using (SolidBrush brush = new SolidBrush(color))
				{
					Rectangle rect = new Rectangle(2, 0, bitmap.Width - 2, bitmap.Height);
					graphics.FillRectangle(brush, rect);

					// DrawRectangle strokes width+1 by height+1 pixels, so shrinking to 29x15
					// keeps the border on pixels 2..31 by 0..15 inside the bitmap.
					rect.Width -= 1;
					rect.Height -= 1;
					graphics.DrawRectangle(Pens.DarkGray, rect);
				}
			}

			return bitmap;
		}
	}
}
