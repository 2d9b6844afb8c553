// Stand-in for labels, panels, group boxes and the spin editor of Telerik.WinControls.UI. The label
// shows its text with a hosted WinForms Label (html-like text as plain lines) and the spin editor
// edits with a hosted NumericUpDown (its value changes raise ValueChanged); the panel's element
// holds a fill, a border and a text part in that order, as designer code reaches them by index.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>A label's element: fill, border and an image-and-text layout (image, text), in that order.</summary>
    public partial class RadLabelElement : RadItem
    {
        public RadLabelElement()
        {
            this.Fill = this.AddPart(new FillPrimitive());
            this.Border = this.AddPart(new BorderPrimitive());
            ImageAndTextLayoutPanel layout = this.AddPart(new ImageAndTextLayoutPanel());
            this.ImagePrimitive = layout.AddPart(new ImagePrimitive());
            this.TextPrimitive = layout.AddPart(new TextPrimitive());
        }

        public FillPrimitive Fill { get; }

        public BorderPrimitive Border { get; }

        public ImagePrimitive ImagePrimitive { get; }

        public TextPrimitive TextPrimitive { get; }

        public bool TextWrap
        {
            get { return this.TextPrimitive.TextWrap; }
            set { this.TextPrimitive.TextWrap = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.TextPrimitive.Text = value;
            }
        }
    }

    /// <summary>A label: a hosted WinForms Label shows the text, image and alignment.</summary>
    public partial class RadLabel : RadControl
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, AutoSize = false };

        public RadLabel()
        {
            this.LabelElement = this.AddPart(new RadLabelElement());
            this.Controls.Add(this.label);
        }

        public RadLabelElement LabelElement { get; }

        public Image Image
        {
            get { return this.label.Image; }
            set { this.label.Image = value; }
        }

        public ContentAlignment TextAlignment
        {
            get { return this.label.TextAlign; }
            set { this.label.TextAlign = value; }
        }

        /// <summary>
        /// Only the element's text primitive gets this value; the hosted Label, which is not
        /// auto-sized, wraps its text whatever the value, while Telerik's RadLabel keeps the text
        /// on one line when wrapping is off.
        /// </summary>
        public bool TextWrap
        {
            get { return this.LabelElement.TextWrap; }
            set { this.LabelElement.TextWrap = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            this.label.Text = PlainText(this.Text);
            this.LabelElement.Text = this.Text;
            base.OnTextChanged(e);
        }

        /// <summary>An html-like text ("&lt;html&gt;...&lt;br /&gt;...") shown as plain lines.</summary>
        internal static string PlainText(string text)
        {
            if (text == null || !text.TrimStart().StartsWith("<html>", StringComparison.OrdinalIgnoreCase))
            {
                return text;
            }

            // Tags are stripped and entities decoded, so bold, color or font markup is lost and
            // only the line breaks survive, whereas Telerik's label renders html-like text with
            // that formatting.
            string lines = Regex.Replace(text, @"<br\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
            return System.Net.WebUtility.HtmlDecode(Regex.Replace(lines, "<[^>]*>", string.Empty));
        }

        protected override void OnFontChanged(EventArgs e)
        {
            this.label.Font = this.Font;
            base.OnFontChanged(e);
        }
    }

    public partial class RadPanelElement : LightVisualElement
    {
        public RadPanelElement()
        {
            this.Fill = this.AddPart(new FillPrimitive());
            this.PanelBorder = this.AddPart(new BorderPrimitive());
            this.PanelText = this.AddPart(new TextPrimitive());
        }

        public FillPrimitive Fill { get; }

        public BorderPrimitive PanelBorder { get; }

        /// <summary>The text primitive showing the panel's text.</summary>
        public TextPrimitive PanelText { get; }
    }

    public partial class RadPanel : RadControl
    {
        public RadPanel()
        {
            this.PanelElement = this.AddPart(new RadPanelElement());
        }

        public RadPanelElement PanelElement { get; }

        public ContentAlignment TextAlignment
        {
            get { return this.PanelElement.PanelText.TextAlignment; }
            set { this.PanelElement.PanelText.TextAlignment = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            this.PanelElement.PanelText.Text = this.Text;
            base.OnTextChanged(e);
        }
    }

    /// <summary>A container with a header; the header text is the control's text.</summary>
    public partial class RadGroupBox : RadControl
    {
        public RadGroupBox()
        {
            this.GroupBoxElement = this.AddPart(new RadGroupBoxElement());
        }

        public RadGroupBoxElement GroupBoxElement { get; }

        public string HeaderText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public Padding HeaderMargin { get; set; }

        /// <summary>
        /// The header and footer image index and key are only stored in this stub and never shown,
        /// while Telerik's group box draws the chosen image in its header or footer.
        /// </summary>
        public int HeaderImageIndex { get; set; } = -1;

        public string HeaderImageKey { get; set; }

        public int FooterImageIndex { get; set; } = -1;

        public string FooterImageKey { get; set; }

        public ElementVisibility FooterVisibility
        {
            get { return this.GroupBoxElement.Footer.Visibility; }
            set { this.GroupBoxElement.Footer.Visibility = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            this.GroupBoxElement.Header.Text = this.Text;
            base.OnTextChanged(e);
        }
    }

    public partial class RadGroupBoxElement : LightVisualElement
    {
        public RadGroupBoxElement()
        {
            this.Header = this.AddPart(new LightVisualElement());
            this.Content = this.AddPart(new LightVisualElement());
            this.Footer = this.AddPart(new LightVisualElement { Visibility = ElementVisibility.Collapsed });
        }

        public LightVisualElement Header { get; }

        public LightVisualElement Content { get; }

        public LightVisualElement Footer { get; }
    }

    public partial class RadSpinElement : LightVisualElement
    {
        public RadSpinElement()
        {
            this.TextBoxItem = this.AddPart(new RadTextBoxItem());
            this.ButtonUp = this.AddPart(new RadRepeatButtonElement());
            this.ButtonDown = this.AddPart(new RadRepeatButtonElement());
        }

        public RadTextBoxItem TextBoxItem { get; }

        public RadRepeatButtonElement ButtonUp { get; }

        public RadRepeatButtonElement ButtonDown { get; }
    }

    /// <summary>A numeric editor: a hosted NumericUpDown; its value changes raise ValueChanged.</summary>
    public partial class RadSpinEditor : RadControl
    {
        private readonly NumericUpDown upDown = new NumericUpDown { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
        private bool hasValue = true;

        public RadSpinEditor()
        {
            this.SpinElement = this.AddPart(new RadSpinElement());
            this.Controls.Add(this.upDown);
            this.upDown.ValueChanged += (s, e) =>
            {
                this.hasValue = true;
                this.SpinElement.TextBoxItem.Text = this.upDown.Value.ToString();
                this.ValueChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        public event EventHandler ValueChanged;

        public RadSpinElement SpinElement { get; }

        public decimal Value
        {
            get { return this.upDown.Value; }
            set { this.upDown.Value = value; }
        }

        /// <summary>The value, or null when the editor holds none.</summary>
        public decimal? NullableValue
        {
            get { return this.hasValue ? this.upDown.Value : (decimal?)null; }
            set
            {
                if (value.HasValue)
                {
                    this.upDown.Value = value.Value;
                }

                this.hasValue = value.HasValue;
            }
        }

        public decimal Minimum
        {
            get { return this.upDown.Minimum; }
            set { this.upDown.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return this.upDown.Maximum; }
            set { this.upDown.Maximum = value; }
        }

        public decimal Increment
        {
            get { return this.upDown.Increment; }
            set { this.upDown.Increment = value; }
        }

        public int DecimalPlaces
        {
            get { return this.upDown.DecimalPlaces; }
            set { this.upDown.DecimalPlaces = value; }
        }

        public bool ShowBorder
        {
            get { return this.upDown.BorderStyle != BorderStyle.None; }
            set { this.upDown.BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }
    }
}
