using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// A dialog of OK/Cancel buttons below a column of labelled rows, the base of the designer's
    /// small dialogs.
    /// </summary>
    public class VsbDialogBase : RadForm
    {
        private readonly TableLayoutPanel rows = new TableLayoutPanel();
        private readonly RadButton submitButton = new RadButton();
        private readonly RadButton cancelButton = new RadButton();

        public VsbDialogBase()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(380, 120);

            this.rows.Dock = DockStyle.Fill;
            this.rows.ColumnCount = 2;
            this.rows.AutoScroll = true;
            this.rows.Padding = new Padding(8);
            this.rows.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            this.rows.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(4) };
            this.cancelButton.Text = "Cancel";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.submitButton.Text = "OK";
            this.submitButton.Click += (sender, e) => this.OnSubmit();
            buttons.Controls.Add(this.cancelButton);
            buttons.Controls.Add(this.submitButton);

            this.Controls.Add(this.rows);
            this.Controls.Add(buttons);
            this.AcceptButton = this.submitButton;
            this.CancelButton = this.cancelButton;
        }

        public string SubmitButtonText
        {
            get { return this.submitButton.Text; }
            set { this.submitButton.Text = value; }
        }

        protected void AddRow(string label, Control editor)
        {
            editor.Dock = DockStyle.Fill;
            this.rows.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.rows.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            this.rows.Controls.Add(editor);
            this.ClientSize = new Size(this.ClientSize.Width, Math.Min(600, 60 + 30 * this.rows.RowStyles.Count + 16));
        }

        /// <summary>
        /// Closes the dialog with OK (the result closes a modal dialog, unless its closing is
        /// cancelled); a dialog may first check its input.
        /// </summary>
        protected virtual void OnSubmit()
        {
            this.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// A colour picker row: a colour box holding a colour value, Color.Empty for none.
    /// </summary>
    public class ColorRow : ColorBox
    {
        private Color color = Color.Empty;

        public ColorRow()
        {
            this.Height = 22;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.ColorChanged += (sender, args) => this.color = args.SelectedColor;
        }

        public Color Color
        {
            get { return this.color; }
            set
            {
                this.color = value;
                this.BackColor = value.IsEmpty ? SystemColors.Control : Color.FromArgb(255, value);
            }
        }
    }

    /// <summary>
    /// Creates or edits a named palette of colours.
    /// </summary>
    public class ModifyPaletteDialogBase : VsbDialogBase
    {
        private readonly TextBox nameBox = new TextBox();

        public ModifyPaletteDialogBase()
        {
            this.AddRow("Name:", this.nameBox);
        }

        public string PaletteName
        {
            get { return this.nameBox.Text; }
            set { this.nameBox.Text = value; }
        }

        protected ColorRow AddColorRow(string label)
        {
            ColorRow row = new ColorRow();
            this.AddRow(label, row);
            return row;
        }
    }

    public class ModifyFluentPaletteDialog : ModifyPaletteDialogBase
    {
        private readonly ColorRow normal, hover, pressed, focus;

        public ModifyFluentPaletteDialog()
        {
            this.normal = this.AddColorRow("Normal color:");
            this.hover = this.AddColorRow("Hover color:");
            this.pressed = this.AddColorRow("Pressed color:");
            this.focus = this.AddColorRow("Focus color:");
        }

        public Color NormalColor { get { return this.normal.Color; } set { this.normal.Color = value; } }

        public Color HoverColor { get { return this.hover.Color; } set { this.hover.Color = value; } }

        public Color PressedColor { get { return this.pressed.Color; } set { this.pressed.Color = value; } }

        public Color FocusColor { get { return this.focus.Color; } set { this.focus.Color = value; } }
    }

    public class ModifyOffice2019PaletteDialog : ModifyPaletteDialogBase
    {
        private readonly ColorRow normal, pressed, mouseOverBackground, mouseOverBorder;

        public ModifyOffice2019PaletteDialog()
        {
            this.normal = this.AddColorRow("Normal color:");
            this.pressed = this.AddColorRow("Pressed color:");
            this.mouseOverBackground = this.AddColorRow("Mouse over back color:");
            this.mouseOverBorder = this.AddColorRow("Mouse over border color:");
        }

        public Color NormalColor { get { return this.normal.Color; } set { this.normal.Color = value; } }

        public Color PressedColor { get { return this.pressed.Color; } set { this.pressed.Color = value; } }

        public Color MouseOverBackgroundColor { get { return this.mouseOverBackground.Color; } set { this.mouseOverBackground.Color = value; } }

        public Color MouseOverBorderColor { get { return this.mouseOverBorder.Color; } set { this.mouseOverBorder.Color = value; } }
    }

    /// <summary>
    /// Picks the colour of a Crystal brush, and its second colour for a gradient brush.
    /// </summary>
    public class ModifyCrystalBrushDialog : VsbDialogBase
    {
        private readonly ColorRow main = new ColorRow();
        private readonly ColorRow secondary = new ColorRow();

        public ModifyCrystalBrushDialog(Color mainColor, Color secondaryColor, bool isGradient)
        {
            this.Text = "Modify Brush";
            this.main.Color = mainColor;
            this.secondary.Color = secondaryColor;
            this.AddRow("Main color:", this.main);
            if (isGradient)
            {
                this.AddRow("Secondary color:", this.secondary);
            }
        }

        public Color MainColor
        {
            get { return this.main.Color; }
        }

        public Color SecondaryColor
        {
            get { return this.secondary.Color; }
        }
    }

    /// <summary>
    /// The accent palettes of the Crystal themes: one brush per state, gradients for the normal,
    /// mouse-over and basic states. The colours are this designer's own choice per hue.
    /// </summary>
    public class CrystalAccentPalette
    {
        public static readonly CrystalAccentPalette Blue = Create("Blue", Color.FromArgb(0, 120, 215), Color.FromArgb(0, 90, 170));
        public static readonly CrystalAccentPalette Green = Create("Green", Color.FromArgb(16, 137, 62), Color.FromArgb(10, 100, 45));
        public static readonly CrystalAccentPalette Purple = Create("Purple", Color.FromArgb(136, 23, 152), Color.FromArgb(100, 15, 115));
        public static readonly CrystalAccentPalette Orange = Create("Orange", Color.FromArgb(247, 99, 12), Color.FromArgb(200, 75, 5));
        public static readonly CrystalAccentPalette Yellow = Create("Yellow", Color.FromArgb(255, 185, 0), Color.FromArgb(215, 150, 0));
        public static readonly CrystalAccentPalette Red = Create("Red", Color.FromArgb(232, 17, 35), Color.FromArgb(180, 10, 25));

        public string Name { get; set; }

        public CrystalBrush Focus { get; set; }

        public CrystalGradientBrush Normal { get; set; }

        public CrystalGradientBrush MouseOver { get; set; }

        public CrystalBrush Selected { get; set; }

        public CrystalBrush Pressed { get; set; }

        public CrystalGradientBrush Basic { get; set; }

        /// <summary>
        /// The states from one hue: normal runs from the light to the dark shade, mouse-over is
        /// lighter, focus, selected and pressed darker. No two states share a colour: the blend
        /// replaces the states one after another, so a colour shared with an earlier state would
        /// already be gone when a later state's own colour is blended.
        /// </summary>
        private static CrystalAccentPalette Create(string name, Color light, Color dark)
        {
            return new CrystalAccentPalette
            {
                Name = name,
                Focus = new CrystalBrush(ColorBlender.Mix(light, Color.Black, 0.1f)),
                Normal = new CrystalGradientBrush(light, dark),
                MouseOver = new CrystalGradientBrush(ColorBlender.Mix(light, Color.White, 0.25f), ColorBlender.Mix(light, Color.White, 0.1f)),
                Selected = new CrystalBrush(ColorBlender.Mix(dark, Color.Black, 0.1f)),
                Pressed = new CrystalBrush(ColorBlender.Mix(dark, Color.Black, 0.25f)),
                Basic = new CrystalGradientBrush(ColorBlender.Mix(light, Color.White, 0.85f), ColorBlender.Mix(light, Color.White, 0.7f))
            };
        }
    }

    /// <summary>
    /// Picks the accent palette a Windows 11 theme variation is blended to.
    /// </summary>
    internal class Windows11BlendDialog : VsbDialogBase
    {
        internal readonly RadDropDownList accentColorsDropDownList = new RadDropDownList();

        public Windows11BlendDialog()
        {
            this.Text = "Windows 11 Theme Blend";
            this.SubmitButtonText = "Generate Theme";
            this.accentColorsDropDownList.DropDownStyle = RadDropDownStyle.DropDownList;
            foreach (Windows11AccentPalette palette in Windows11Palette.AccentColors)
            {
                RadListDataItem item = new RadListDataItem(palette.Name, palette);
                item.Tag = palette;
                this.accentColorsDropDownList.Items.Add(item);
            }

            this.accentColorsDropDownList.SelectedIndex = 0;
            this.AddRow("Accent colors:", this.accentColorsDropDownList);
        }
    }

    /// <summary>
    /// Edits new colours for each palette of a rainbow-blended theme, one row of colours per palette.
    /// </summary>
    public class RainbowBlendDialog : VsbDialogBase
    {
        private readonly List<RainbowPaletteUserControl> paletteControls = new List<RainbowPaletteUserControl>();

        public RainbowBlendDialog(IList<ThemePalette> palettes)
        {
            this.SubmitButtonText = "Generate Theme";
            int height = 56;
            foreach (ThemePalette palette in palettes)
            {
                RainbowPaletteUserControl control = new RainbowPaletteUserControl(palette);
                this.paletteControls.Add(control);
                this.AddRow(palette.Name, control);
                height += control.PreferredSize.Height + control.Margin.Vertical;
            }

            // Each palette shows a row per colour, taller than the other dialogs' rows.
            this.ClientSize = new Size(640, Math.Min(720, height));
        }

        public IList<IList<Color>> GetNewColorPalettes()
        {
            List<IList<Color>> result = new List<IList<Color>>();
            foreach (RainbowPaletteUserControl control in this.paletteControls)
            {
                result.Add(control.GetNewColorPalette());
            }

            return result;
        }
    }
}
