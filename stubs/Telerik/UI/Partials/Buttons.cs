// Stand-in for the button family of Telerik.WinControls.UI: button, toggle, check box, radio and
// repeat buttons and their elements. Each element holds a fill, a layout with text and image, and
// a border, in that order (designer code reaches them by index); toggling raises the state events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public partial class RadButtonItem : LightVisualElement
    {
        public DisplayStyle DisplayStyle { get; set; } = DisplayStyle.ImageAndText;
    }

    /// <summary>A button: fill, image-and-text layout (image, text) and border, in that order.</summary>
    public partial class RadButtonElement : RadButtonItem
    {
        public RadButtonElement()
        {
            this.BuildParts();
        }

        public RadButtonElement(string text) : this()
        {
            this.Text = text;
        }

        public FillPrimitive ButtonFillElement { get; protected set; }

        public TextPrimitive TextElement { get; protected set; }

        public ImagePrimitive ImagePrimitive { get; protected set; }

        public BorderPrimitive BorderElement { get; protected set; }

        public string CustomFont { get; set; }

        public bool EnableFocusBorder { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.TextElement.Text = value;
            }
        }

        /// <summary>Makes the parts; kinds of buttons lay them out their own way.</summary>
        protected virtual void BuildParts()
        {
            this.ButtonFillElement = this.AddPart(new FillPrimitive());
            ImageAndTextLayoutPanel layout = this.AddPart(new ImageAndTextLayoutPanel());
            this.ImagePrimitive = layout.AddPart(new ImagePrimitive());
            this.TextElement = layout.AddPart(new TextPrimitive());
            this.BorderElement = this.AddPart(new BorderPrimitive());
        }
    }

    /// <summary>The arrow part of a drop-down button: fill, text layout, border, arrow and image.</summary>
    public partial class RadArrowButtonElement : RadButtonElement
    {
        public ArrowPrimitive Arrow { get; private set; }

        public FillPrimitive Fill => this.ButtonFillElement;

        public BorderPrimitive Border => this.BorderElement;

        public TextPrimitive TextPrimitive => this.TextElement;

        protected override void BuildParts()
        {
            this.ButtonFillElement = this.AddPart(new FillPrimitive());
            ImageAndTextLayoutPanel layout = this.AddPart(new ImageAndTextLayoutPanel());
            this.TextElement = layout.AddPart(new TextPrimitive());
            this.BorderElement = this.AddPart(new BorderPrimitive());
            this.Arrow = this.AddPart(new ArrowPrimitive());
            this.ImagePrimitive = this.AddPart(new ImagePrimitive());
        }
    }

    public partial class RadToggleButtonElement : RadButtonElement
    {
        private ToggleState toggleState;

        public event StateChangingEventHandler ToggleStateChanging;

        public event StateChangedEventHandler ToggleStateChanged;

        /// <summary>Setting a new state asks ToggleStateChanging (which may cancel), then raises ToggleStateChanged.</summary>
        public ToggleState ToggleState
        {
            get { return this.toggleState; }
            set
            {
                if (value == this.toggleState)
                {
                    return;
                }

                StateChangingEventArgs changing = new StateChangingEventArgs(this.toggleState, value);
                this.ToggleStateChanging?.Invoke(this, changing);
                if (changing.Cancel)
                {
                    return;
                }

                this.toggleState = value;
                this.ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(value));
            }
        }

        public bool IsThreeState { get; set; }

        /// <summary>Builds fill, a dock layout holding the image-and-text layout (text, image) and the mark, and border.</summary>
        protected T BuildMarkedParts<T>(T mark) where T : RadElement
        {
            this.ButtonFillElement = this.AddPart(new FillPrimitive());
            DockLayoutPanel layout = this.AddPart(new DockLayoutPanel());
            ImageAndTextLayoutPanel imageAndText = layout.AddPart(new ImageAndTextLayoutPanel());
            this.TextElement = imageAndText.AddPart(new TextPrimitive());
            this.ImagePrimitive = imageAndText.AddPart(new ImagePrimitive());
            layout.AddPart(mark);
            this.BorderElement = this.AddPart(new BorderPrimitive());
            return mark;
        }

        /// <summary>A click moves to the next state: off, on, and indeterminate for three-state buttons.</summary>
        protected override void OnClick(EventArgs e)
        {
            this.ToggleOnClick();
            base.OnClick(e);
        }

        /// <summary>Moves to the state a click gives.</summary>
        internal virtual void ToggleOnClick()
        {
            this.ToggleState = this.toggleState == ToggleState.Off ? ToggleState.On
                : this.toggleState == ToggleState.On && this.IsThreeState ? ToggleState.Indeterminate : ToggleState.Off;
        }
    }

    /// <summary>A check box: fill, then a layout of (text and image) and the check mark, then border.</summary>
    public partial class RadCheckBoxElement : RadToggleButtonElement
    {
        public RadCheckmark CheckMarkPrimitive { get; private set; }

        protected override void BuildParts()
        {
            this.CheckMarkPrimitive = this.BuildMarkedParts(new RadCheckmark());
        }
    }

    /// <summary>A radio button: fill, then a layout of (text and image) and the radio mark, then border.</summary>
    public partial class RadRadioButtonElement : RadToggleButtonElement
    {
        public RadRadiomark RadioMark { get; private set; }

        protected override void BuildParts()
        {
            this.RadioMark = this.BuildMarkedParts(new RadRadiomark());
        }

        /// <summary>A radio button only turns itself on.</summary>
        protected override void OnClick(EventArgs e)
        {
            this.ToggleOnClick();
        }

        internal override void ToggleOnClick()
        {
            this.ToggleState = ToggleState.On;
        }
    }

    public partial class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState toggleState)
        {
            this.ToggleState = toggleState;
        }

        public ToggleState ToggleState { get; }
    }

    public partial class StateChangingEventArgs : CancelEventArgs
    {
        public StateChangingEventArgs(ToggleState oldValue, ToggleState newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public ToggleState OldValue { get; }

        public ToggleState NewValue { get; }
    }

    public delegate void StateChangingEventHandler(object sender, StateChangingEventArgs e);

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs e);

    /// <summary>A control showing one button element; its text, image and layout go to the element.</summary>
    public partial class RadButtonBase : RadControl
    {
        public RadButtonBase()
        {
            this.ButtonElement = this.AddPart(this.CreateButtonElement());
            this.ButtonElement.Click += (s, e) => this.OnClick(e);
        }

        public RadButtonElement ButtonElement { get; }

        public Image Image
        {
            get { return this.ButtonElement.Image; }
            set { this.ButtonElement.Image = value; }
        }

        public ContentAlignment ImageAlignment
        {
            get { return this.ButtonElement.ImageAlignment; }
            set { this.ButtonElement.ImageAlignment = value; }
        }

        public ContentAlignment TextAlignment
        {
            get { return this.ButtonElement.TextAlignment; }
            set { this.ButtonElement.TextAlignment = value; }
        }

        public TextImageRelation TextImageRelation
        {
            get { return this.ButtonElement.TextImageRelation; }
            set { this.ButtonElement.TextImageRelation = value; }
        }

        public DisplayStyle DisplayStyle
        {
            get { return this.ButtonElement.DisplayStyle; }
            set { this.ButtonElement.DisplayStyle = value; }
        }

        public ImageList ImageList { get; set; }

        public ImageList SmallImageList { get; set; }

        protected virtual RadButtonElement CreateButtonElement() => new RadButtonElement();

        protected override void OnTextChanged(EventArgs e)
        {
            this.ButtonElement.Text = this.Text;
            base.OnTextChanged(e);
        }
    }

    public partial class RadButton : RadButtonBase, IButtonControl
    {
        public DialogResult DialogResult { get; set; }

        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
            this.OnClick(EventArgs.Empty);
        }

        /// <summary>As a WinForms button, a click gives its form the button's DialogResult (a modal form then closes).</summary>
        protected override void OnClick(EventArgs e)
        {
            Form form = this.FindForm();
            if (form != null && this.DialogResult != DialogResult.None)
            {
                form.DialogResult = this.DialogResult;
            }

            base.OnClick(e);
        }
    }

    public partial class RadRepeatButton : RadButtonBase
    {
        public new RadRepeatButtonElement ButtonElement => (RadRepeatButtonElement)base.ButtonElement;

        protected override RadButtonElement CreateButtonElement() => new RadRepeatButtonElement();
    }

    /// <summary>A button keeping an on/off (or indeterminate) state; the state lives on its element.</summary>
    public partial class RadToggleButton : RadButtonBase
    {
        public event StateChangedEventHandler ToggleStateChanged
        {
            add { this.ButtonElement.ToggleStateChanged += value; }
            remove { this.ButtonElement.ToggleStateChanged -= value; }
        }

        public event StateChangingEventHandler ToggleStateChanging
        {
            add { this.ButtonElement.ToggleStateChanging += value; }
            remove { this.ButtonElement.ToggleStateChanging -= value; }
        }

        public new RadToggleButtonElement ButtonElement => (RadToggleButtonElement)base.ButtonElement;

        /// <summary>A left click on the control moves its state, as a click on its element does.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.ButtonElement.ToggleOnClick();
                this.Invalidate();
            }

            base.OnMouseClick(e);
        }

        public ToggleState ToggleState
        {
            get { return this.ButtonElement.ToggleState; }
            set { this.ButtonElement.ToggleState = value; }
        }

        public bool IsChecked
        {
            get { return this.ToggleState == ToggleState.On; }
            set { this.ToggleState = value ? ToggleState.On : ToggleState.Off; }
        }

        protected override RadButtonElement CreateButtonElement() => new RadToggleButtonElement();
    }

    /// <summary>A check box; CheckState follows the toggle state and raises CheckStateChanged.</summary>
    public partial class RadCheckBox : RadToggleButton
    {
        public RadCheckBox()
        {
            this.ButtonElement.ToggleStateChanged += (s, e) => this.CheckStateChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler CheckStateChanged;

        public new RadCheckBoxElement ButtonElement => (RadCheckBoxElement)base.ButtonElement;

        public bool IsThreeState
        {
            get { return this.ButtonElement.IsThreeState; }
            set { this.ButtonElement.IsThreeState = value; }
        }

        public bool Checked
        {
            get { return this.IsChecked; }
            set { this.IsChecked = value; }
        }

        public CheckState CheckState
        {
            get { return this.ToggleState == ToggleState.On ? CheckState.Checked : this.ToggleState == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked; }
            set { this.ToggleState = value == CheckState.Checked ? ToggleState.On : value == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off; }
        }

        public ContentAlignment CheckAlignment { get; set; }

        protected override RadButtonElement CreateButtonElement() => new RadCheckBoxElement();

        /// <summary>Painted as a check box: the box with its state at the left, then the text.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color back = this.ButtonElement.BackColor.A > 0 ? this.ButtonElement.BackColor : this.BackColor;
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }

            Rectangle box = new Rectangle(0, Math.Max(0, (this.Height - 13) / 2), 13, 13);
            ControlPaint.DrawCheckBox(e.Graphics, box, this.ToggleState == ToggleState.On ? ButtonState.Checked : this.ToggleState == ToggleState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal);
            Rectangle text = new Rectangle(box.Right + 3, 0, Math.Max(0, this.Width - box.Right - 3), this.Height);
            TextRenderer.DrawText(e.Graphics, RadLabel.PlainText(this.Text), this.Font, text, this.ButtonElement.ForeColor.A > 0 ? this.ButtonElement.ForeColor : this.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public partial class RadRadioButton : RadToggleButton
    {
        public new RadRadioButtonElement ButtonElement => (RadRadioButtonElement)base.ButtonElement;

        public bool TextWrap
        {
            get { return this.ButtonElement.TextElement.TextWrap; }
            set { this.ButtonElement.TextElement.TextWrap = value; }
        }

        protected override RadButtonElement CreateButtonElement() => new RadRadioButtonElement();

        /// <summary>Radio buttons of one parent are exclusive: one turning on turns the others off.</summary>
        public RadRadioButton()
        {
            this.ButtonElement.ToggleStateChanged += (s, e) =>
            {
                this.Invalidate();
                if (e.ToggleState != ToggleState.On || this.Parent == null)
                {
                    return;
                }

                foreach (Control other in this.Parent.Controls)
                {
                    if (other != this && other is RadRadioButton radio)
                    {
                        radio.ToggleState = ToggleState.Off;
                    }
                }
            };
        }

        /// <summary>Shows the state with a radio glyph at the left, drawn by WinForms.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = Math.Min(13, this.ClientSize.Height);
            ControlPaint.DrawRadioButton(e.Graphics, 0, (this.ClientSize.Height - size) / 2, size, size,
                this.ToggleState == ToggleState.On ? ButtonState.Checked : ButtonState.Normal);
        }
    }
}
