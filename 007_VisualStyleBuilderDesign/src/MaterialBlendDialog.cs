/*
 * Modal picker that fills two drop-downs from MaterialPalette, with one item per palette and a
 * colour swatch image, then preselects one of each. Each item's Tag holds the palette object, and
 * the drop-downs are public, so the caller can read the chosen palettes after the generate button
 * returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design {
	public class MaterialBlendDialog : RadForm {
		private IContainer components;
		private RadButton generateThemeButton;
		private RadLabel primaryLabel;
		private RadLabel accentLabel;
		public RadDropDownList primaryColorsDropDownList;
		public RadDropDownList accentColorsDropDownList;
		private RadButton cancelButton;
		private DoubleBufferedTableLayoutPanel tableLayoutPanel1;

		public MaterialBlendDialog() {
			InitializeComponent();
			foreach (var color in MaterialPalette.PrimaryColors) {
				var item = new RadListDataItem();
				item.Text = color.Name;
				item.Image = CreateBitmapFromColor(color.NormalColor);
				item.Tag = color;
				this.primaryColorsDropDownList.Items.Add(item);
			}
			foreach (var color in MaterialPalette.AccentColors) {
				var item = new RadListDataItem();
				item.Text = color.Name;
				item.Image = CreateBitmapFromColor(color.NormalColor);
				item.Tag = color;
				this.accentColorsDropDownList.Items.Add(item);
			}
			// These indexes follow the list order in MaterialPalette: 15 is DeepOrange among the
			// primaries and 8 is Teal among the accents. Reordering those lists changes these
			// defaults.
			primaryColorsDropDownList.SelectedIndex = 15;
		    accentColorsDropDownList.SelectedIndex = 8;
		}

		private void GenerateThemeButton_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void CancelButton_Click(object sender, EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Fills x 2 to 31 of a 32 by 16 bitmap and leaves two unpainted columns on the left. It
		/// then shrinks the rectangle by one, because DrawRectangle's outline covers width plus one
		/// pixels; this keeps the 29 by 15 border inside the image.
		/// </summary>
		private Bitmap CreateBitmapFromColor(Color color) {
			var bitmap = new Bitmap(32, 16);
			using (var g = Graphics.FromImage(bitmap)) {
				using (var brush = new SolidBrush(color)) {
					var rectangle = new Rectangle(2, 0, bitmap.Width - 2, bitmap.Height);
					g.FillRectangle(brush, rectangle);
					rectangle.Width -= 1;
					rectangle.Height -= 1;
					g.DrawRectangle(Pens.DarkGray, rectangle);
				}
			}
			return bitmap;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent() {
            this.generateThemeButton = new Telerik.WinControls.UI.RadButton();
            this.primaryLabel = new Telerik.WinControls.UI.RadLabel();
            this.accentLabel = new Telerik.WinControls.UI.RadLabel();
            this.primaryColorsDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.accentColorsDropDownList = new Telerik.WinControls.UI.RadDropDownList();
            this.cancelButton = new Telerik.WinControls.UI.RadButton();
            this.tableLayoutPanel1 = new Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.generateThemeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryColorsDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accentColorsDropDownList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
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
            // primaryLabel
            // 
            this.primaryLabel.AutoSize = false;
            this.tableLayoutPanel1.SetColumnSpan(this.primaryLabel, 2);
            this.primaryLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.primaryLabel.Location = new System.Drawing.Point(3, 14);
            this.primaryLabel.Name = "primaryLabel";
            this.primaryLabel.Size = new System.Drawing.Size(152, 26);
            this.primaryLabel.TabIndex = 3;
            this.primaryLabel.Text = "Primary color";
            this.primaryLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // accentLabel
            // 
            this.accentLabel.AutoSize = false;
            this.tableLayoutPanel1.SetColumnSpan(this.accentLabel, 2);
            this.accentLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accentLabel.Location = new System.Drawing.Point(3, 46);
            this.accentLabel.Name = "accentLabel";
            this.accentLabel.Size = new System.Drawing.Size(152, 26);
            this.accentLabel.TabIndex = 4;
            this.accentLabel.Text = "Accent color";
            this.accentLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // primaryColorsDropDownList
            // 
            this.primaryColorsDropDownList.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel1.SetColumnSpan(this.primaryColorsDropDownList, 2);
            this.primaryColorsDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.primaryColorsDropDownList.Location = new System.Drawing.Point(161, 17);
            this.primaryColorsDropDownList.Name = "primaryColorsDropDownList";
            this.primaryColorsDropDownList.Size = new System.Drawing.Size(153, 20);
            this.primaryColorsDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            this.primaryColorsDropDownList.TabIndex = 5;
            // 
            // accentColorsDropDownList
            // 
            this.accentColorsDropDownList.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel1.SetColumnSpan(this.accentColorsDropDownList, 2);
            this.accentColorsDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.accentColorsDropDownList.Location = new System.Drawing.Point(161, 49);
            this.accentColorsDropDownList.Name = "accentColorsDropDownList";
            this.accentColorsDropDownList.Size = new System.Drawing.Size(153, 20);
            this.accentColorsDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            this.accentColorsDropDownList.TabIndex = 6;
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
            this.tableLayoutPanel1.Controls.Add(this.primaryLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.accentLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.generateThemeButton, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.primaryColorsDropDownList, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.accentColorsDropDownList, 2, 2);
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
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // MaterialBlendDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 125);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaterialBlendDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.Text = "Material Blend Dialog";
            ((System.ComponentModel.ISupportInitialize)(this.generateThemeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accentLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryColorsDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accentColorsDropDownList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
