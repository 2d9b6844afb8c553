// Stand-in for the text boxes of Telerik.WinControls.UI: RadTextBox hosts a WinForms TextBox, so it
// can be typed into; its text, read-only state and TextChanged follow the hosted box, and its text
// box element (fill, item, view, null-text and clear-button parts) carries the same text.
using System;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public partial class RadTextBoxElement : RadItem
    {
        public RadTextBoxElement()
        {
            this.Fill = this.AddPart(new FillPrimitive());
            this.ViewElement = this.AddPart(new RadTextBoxViewElement());
            this.TextBoxItem = this.ViewElement.AddPart(new RadTextBoxItem());
            this.NullTextViewElement = this.AddPart(new LightVisualElement());
            this.ClearButton = this.AddPart(new RadButtonElement { Visibility = ElementVisibility.Collapsed });
            this.Border = this.AddPart(new BorderPrimitive());
        }

        public FillPrimitive Fill { get; }

        public BorderPrimitive Border { get; }

        public RadTextBoxViewElement ViewElement { get; }

        public RadTextBoxItem TextBoxItem { get; }

        public LightVisualElement NullTextViewElement { get; }

        public RadButtonElement ClearButton { get; }

        public bool IsReadOnly { get; set; }

        public bool ShowClearButton
        {
            get { return this.ClearButton.Visibility == ElementVisibility.Visible; }
            set { this.ClearButton.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.TextBoxItem.Text = value;
            }
        }
    }

    /// <summary>Shows the text blocks of the text; formatting each raises TextBlockFormatting.</summary>
    public partial class RadTextBoxViewElement : LightVisualElement
    {
        public event TextBlockFormattingEventHandler TextBlockFormatting;

        /// <summary>Lets handlers format a block of the text.</summary>
        protected internal virtual void OnTextBlockFormatting(TextBlockFormattingEventArgs e)
        {
            this.TextBlockFormatting?.Invoke(this, e);
        }
    }

    public partial class TextBlockFormattingEventArgs : EventArgs
    {
        public TextBlockFormattingEventArgs(LightVisualElement textBlock)
        {
            this.TextBlock = textBlock;
        }

        public LightVisualElement TextBlock { get; }
    }

    /// <summary>The part of the text box element holding the text.</summary>
    public partial class RadTextBoxItem : RadItem
    {
    }

    /// <summary>A text box: a hosted WinForms TextBox, with the element tree of the library's text box.</summary>
    public partial class RadTextBox : RadControl
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };

        public RadTextBox()
        {
            this.TextBoxElement = this.AddPart(new RadTextBoxElement());
            this.Controls.Add(this.textBox);
            this.textBox.TextChanged += (s, e) =>
            {
                if (base.Text != this.textBox.Text)
                {
                    base.Text = this.textBox.Text;
                }
            };
        }

        public RadTextBoxElement TextBoxElement { get; }

        public override string Text
        {
            get { return this.textBox.Text; }
            set
            {
                this.textBox.Text = value;
                base.Text = value;
            }
        }

        public string NullText
        {
            get { return this.TextBoxElement.NullTextViewElement.Text; }
            set { this.TextBoxElement.NullTextViewElement.Text = value; }
        }

        public bool ReadOnly
        {
            get { return this.textBox.ReadOnly; }
            set
            {
                this.textBox.ReadOnly = value;
                this.TextBoxElement.IsReadOnly = value;
            }
        }

        public bool Multiline
        {
            get { return this.textBox.Multiline; }
            set { this.textBox.Multiline = value; }
        }

        public bool ShowClearButton
        {
            get { return this.TextBoxElement.ShowClearButton; }
            set { this.TextBoxElement.ShowClearButton = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            this.TextBoxElement.Text = this.Text;
            base.OnTextChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.textBox.Focus();
        }
    }

    /// <summary>A text box drawn by its elements; its text lives in the text box element.</summary>
    public partial class RadTextBoxControl : RadControl
    {
        public RadTextBoxControl()
        {
            this.TextBoxElement = this.AddPart(new RadTextBoxElement());
        }

        public RadTextBoxElement TextBoxElement { get; }

        public bool ShowClearButton
        {
            get { return this.TextBoxElement.ShowClearButton; }
            set { this.TextBoxElement.ShowClearButton = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            this.TextBoxElement.Text = this.Text;
            base.OnTextChanged(e);
        }
    }
}
