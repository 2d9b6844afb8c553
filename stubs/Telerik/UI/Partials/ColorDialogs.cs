// Stand-in for the color dialogs of Telerik.WinControls.UI: the dialog form asks the system color
// chooser for a color when shown and closes with its result; the dialog component shows such a form
// and keeps the chosen color (also as HSL). The color box shows its color as a swatch with its
// R, G, B values; a click on it picks another through the color dialog.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadColorDialogForm : RadForm, IRadColorDialog
    {
        public RadColorDialogForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.Size = new Size(1, 1);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public Color SelectedColor { get; set; }

        public HslColor SelectedHslColor
        {
            get { return new HslColor(this.SelectedColor); }
            set { this.SelectedColor = value.RgbValue; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            using (ColorDialog chooser = new ColorDialog { Color = this.SelectedColor, FullOpen = true })
            {
                DialogResult result = chooser.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    this.SelectedColor = chooser.Color;
                }

                this.DialogResult = result;
            }
        }
    }

    public partial class RadColorDialog : Component
    {
        public Color SelectedColor { get; set; }

        public HslColor SelectedHslColor
        {
            get { return new HslColor(this.SelectedColor); }
            set { this.SelectedColor = value.RgbValue; }
        }

        public DialogResult ShowDialog() => this.ShowDialog(null);

        /// <summary>Shows a dialog form starting from the selected color; OK keeps the form's color.</summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (RadColorDialogForm form = new RadColorDialogForm { SelectedColor = this.SelectedColor })
            {
                DialogResult result = form.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    this.SelectedColor = form.SelectedColor;
                }

                return result;
            }
        }
    }

    public partial class RadColorBox : RadControl
    {
        private readonly Label swatch = new Label { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter };
        private Color value;

        public RadColorBox()
        {
            this.Controls.Add(this.swatch);
            this.swatch.Click += (sender, e) => this.ChooseColor();
            this.Value = Color.Empty;
        }

        public Color Value
        {
            get { return this.value; }
            set
            {
                this.value = value;
                this.swatch.BackColor = value.IsEmpty ? SystemColors.Window : Color.FromArgb(255, value);
                this.swatch.ForeColor = value.GetBrightness() < 0.5f ? Color.White : Color.Black;
                this.swatch.Text = value.IsEmpty ? string.Empty : value.R + ", " + value.G + ", " + value.B;
            }
        }

        private void ChooseColor()
        {
            using (RadColorDialog dialog = new RadColorDialog { SelectedColor = this.Value })
            {
                if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    this.Value = dialog.SelectedColor;
                }
            }
        }
    }
}
