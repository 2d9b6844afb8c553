/*
 * Shows a theme palette as a titled list of color swatches under a hue slider, and lets the user
 * recolor them. The constructor adds one label-and-swatch row per palette color, stores each
 * swatch's HSL value in its Tag and records its hue offset from the first color. Moving the slider
 * sets the first color's hue and rotates every swatch by its stored offset. Clicking a swatch
 * opens a color dialog for that swatch alone, and the reset button restores the palette's own
 * colors. GetNewColorPalette reads the current swatch colors back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public partial class RainbowPaletteUserControl : UserControl
    {
        /// <summary>
        /// Source palette; the reset handler reads it by index to restore the original colors.
        /// </summary>
        private ThemePalette palette;
        /// <summary>
        /// Each swatch panel with its hue offset from the first color, on the 0..1 hue scale used
        /// here. Offsets are set once in the constructor and are not changed afterwards.
        /// </summary>
        private IDictionary<RadPanel, double> differencePairs;
        /// <summary>
        /// HSL of the first palette color; its H is the value the slider drives.
        /// </summary>
        private HslColor mainHslColor;
        private const int steps = 360;

        public RainbowPaletteUserControl(ThemePalette palette)
        {
            this.InitializeComponent();

            this.palette = palette;
            this.differencePairs = new Dictionary<RadPanel, double>();

            // Only the first color becomes the main color, so an empty palette leaves mainHslColor
            // at its default.
            bool first = false;
            this.tableLayoutPanel1.SuspendLayout();
            // One extra row per color below the designer's two rows for the title and the slider.
            this.tableLayoutPanel1.RowCount += palette.Count;
            Font font = this.radLabel1.Font;
            this.radLabel1.Font = new Font("Segoe UI Semibold", font.Size, font.Style, font.Unit);
            this.radLabel1.Text = palette.Name;
            this.radButtonReset.ButtonElement.EnableFocusBorder = false;
            this.radButtonReset.ButtonElement.ToolTipText = "Reset Palette";
            this.radButtonReset.ButtonElement.CustomFont = "TelerikWebUI";
            this.radButtonReset.Text = "\uE105";
            this.radButtonReset.Click += this.RadButtonReset_Click;

            foreach (ThemeColor color in palette)
            {
                if (!first)
                {
                    this.mainHslColor = HslColor.FromColor(color.Color);
                    first = true;
                }

                // The index returned by RowStyles.Add serves as the row for both the label and the
                // swatch.
                int rowIndex = this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24));
                RadLabel label = new RadLabel()
                {
                    Text = color.Name,
                    Font = new Font("Segoe UI", font.Size, font.Style, font.Unit)
                };
                RadPanel panel = new RadPanel()
                {
                    BackColor = color.Color,
                    Dock = DockStyle.Fill,
                    Tag = HslColor.FromColor(color.Color)
                };
                panel.Click += Panel_Click;
                panel.RootElement.EnableElementShadow = false;
                this.tableLayoutPanel1.Controls.Add(label, 0, rowIndex);
                this.tableLayoutPanel1.Controls.Add(panel, 1, rowIndex);

                // Offsets may be negative, e.g. first hue 0.9 and this hue 0.2 give -0.7; the
                // first color always gets 0.
                this.differencePairs.Add(panel, HslColor.FromColor(color.Color).H - mainHslColor.H);
            }

            // Runs after the loop because it positions the slider from mainHslColor.
            this.InitializeHueSlider();

            this.tableLayoutPanel1.Invalidate(false);
            this.tableLayoutPanel1.ResumeLayout(true);
        }

        private void RadButtonReset_Click(object sender, EventArgs e)
        {
            // Pairs each swatch with the palette entry at the same position, in the order the
            // dictionary yields its keys.
            int index = 0;

            foreach (var pair in this.differencePairs.Keys)
            {
                Control control = pair as Control;

                if (index == 0)
                {
                    this.mainHslColor = HslColor.FromColor(this.palette[index].Color);
                }

                control.BackColor = this.palette[index].Color;
                control.Tag = HslColor.FromColor(this.palette[index].Color);

                index++;
            }

            // The handler is detached while the slider moves so the restored colors are not
            // rotated again.
            this.radTrackBar1.ValueChanged -= this.RadTrackBar1_ValueChanged;
            this.radTrackBar1.Value = (float)Math.Round(this.mainHslColor.H * 360d);
            this.radTrackBar1.ValueChanged += this.RadTrackBar1_ValueChanged;
        }

        private void InitializeHueSlider()
        {
            this.radTrackBar1.TrackBarElement.MinSize = new Size(100, 18);
            this.radTrackBar1.TrackBarElement.BodyElement.BypassLayoutPolicies = true;
            this.radTrackBar1.TrackBarElement.BodyElement.ScaleContainerElement.BypassLayoutPolicies = true;
            this.radTrackBar1.TrackBarElement.BodyElement.ScaleContainerElement.TopScaleElement.BypassLayoutPolicies = true;
            this.radTrackBar1.TrackBarElement.BodyElement.ScaleContainerElement.BottomScaleElement.BypassLayoutPolicies = true;
            this.radTrackBar1.TrackBarElement.BodyElement.ScaleContainerElement.TopScaleElement.TickContainerElement.BypassLayoutPolicies = true;
            this.radTrackBar1.TrackBarElement.BodyElement.ScaleContainerElement.BottomScaleElement.TickContainerElement.BypassLayoutPolicies = true;

            this.radTrackBar1.TrackBarElement.Padding = new Padding(3, 0, 0, 0);
            this.radTrackBar1.ThumbSize = new Size(12, 17);
            this.radTrackBar1.TrackBarElement.ImageLayout = ImageLayout.Stretch;
            this.radTrackBar1.TrackBarElement.Image = Properties.Resources.hue;
            this.radTrackBar1.TickStyle = Telerik.WinControls.Enumerations.TickStyles.None;
            this.radTrackBar1.ShowSlideArea = false;
            this.radTrackBar1.SnapMode = TrackBarSnapModes.None;
            // Uses the first indicator's end thumb and hides the range bar, leaving only an
            // outlined rounded thumb over the hue image.
            var indicatorElement = (this.radTrackBar1.TrackBarElement.BodyElement.IndicatorContainerElement.Children[0] as TrackBarIndicatorElement);
            indicatorElement.RangeElement.Visibility = ElementVisibility.Hidden;
            var thumb = indicatorElement.EndThumbElement;
            thumb.DrawFill = false;
            thumb.DrawBorder = true;
            thumb.BorderWidth = 2;
            thumb.BorderColor = Color.Black;
            thumb.BorderGradientStyle = GradientStyles.Solid;
            thumb.BorderBoxStyle = BorderBoxStyle.SingleBorder;
            thumb.Shape = new RoundRectShape();
            thumb.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            thumb.Margin = new Padding(0, 5, 0, -5);
            this.radTrackBar1.Maximum = 360;
            // Converts the hue fraction to slider units, e.g. H 0.25 gives 90. The value is set
            // before ValueChanged is attached, so startup does not recolor the swatches.
            this.radTrackBar1.Value = (float)Math.Round(this.mainHslColor.H * 360d);
            this.radTrackBar1.Dock = DockStyle.Fill;
            this.radTrackBar1.ValueChanged += this.RadTrackBar1_ValueChanged;
        }

        private void Panel_Click(object sender, EventArgs e)
        {
            RadPanel panel = sender as RadPanel;

            RadColorDialog dialog = new RadColorDialog();
            // The dialog starts at the swatch's stored HSL value, and Tag and BackColor change
            // only on OK. The hue offset stays as built, so the next slider move replaces the
            // chosen hue but keeps its saturation and lightness.
            dialog.SelectedHslColor = (HslColor)panel.Tag;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                panel.Tag = dialog.SelectedHslColor;
                panel.BackColor = dialog.SelectedColor;
            }
        }

        private void RadTrackBar1_ValueChanged(object sender, EventArgs e)
        {
            // Slider units 0..360 become a hue fraction, e.g. 180 gives 0.5.
            this.mainHslColor.H = (this.radTrackBar1.Value / 360d);
            foreach (var pair in this.differencePairs)
            {
                // Wraps the hue into 0..1: main 0.9 plus offset 0.2 gives 1.1, reduced to 0.1; 0.1
                // plus -0.3 gives -0.2, raised to 0.8.
                double hue = this.mainHslColor.H + pair.Value;
                while (hue > 1)
                {
                    hue--;
                }

                while (hue < 0)
                {
                    hue++;
                }

                // Only the hue changes; saturation and lightness come from the swatch's current
                // Tag.
                var color = HslColor.FromAhsl(hue, ((HslColor)pair.Key.Tag).S, ((HslColor)pair.Key.Tag).L);
                pair.Key.Tag = color;
                pair.Key.BackColor = color.RgbValue;
            }
        }

        public IList<Color> GetNewColorPalette()
        {
            IList<Color> paletteColors = new List<Color>();

            // Colors come out in the order the dictionary yields its panels, which the reset
            // handler also treats as palette order.
            foreach (RadPanel panel in this.differencePairs.Keys)
            {
                paletteColors.Add(panel.BackColor);
            }

            return paletteColors;
        }
    }
}
