/*
 * A sample control for previewing a border. It uses ShapedFormControlRootElement as its root and
 * forwards BorderColor and BorderWidth to that element's properties. Painting draws the base
 * background first, then a rectangle outline in the border color and width, then the words 'Sample
 * text' at (10, 10) in the fore color.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Telerik.WinControls.Keyboard;
using Telerik.WinControls.UI.Design;
using System.Drawing.Design;
using System.ComponentModel;
using VisualStyleBuilder;

namespace Telerik.WinControls.UI
{
    internal class ShapedFormControl : RadControl
    {
        protected override RootRadElement CreateRootElement()
        {
            return new ShapedFormControlRootElement();
        }

        internal ShapedFormControlRootElement ShapedFormControlRootElement
        {
            get { return this.RootElement as ShapedFormControlRootElement; }
        }

        /// <summary>
        /// Gets or sets the BorderColor of the control.
        /// This is actually the BorderColor property of the root element.
        /// </summary>
        [Description("Gets or sets the BorderColor of the control. This is actually the BorderColor property of the root element.")]
        public Color BorderColor
        {
            get
            {
                return this.ShapedFormControlRootElement.BorderColor;
            }
            set
            {
                // Color.Empty is never stored. Instead, the local value of BorderColorProperty is
                // reset, so the property falls back to its non-local value.
                if (value == Color.Empty)
                {
                    ((RadObject)this.ShapedFormControlRootElement).ResetValue(ShapedFormControlRootElement.BorderColorProperty,
                          Telerik.WinControls.ValueResetFlags.Local);
                }
                else
                {
                    this.ShapedFormControlRootElement.BorderColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the BorderWidth of the control.
        /// This is actually the BorderWidth property of the root element.
        /// </summary>
        [Description("Gets or sets the BorderWidth of the control. This is actually the BorderWidth property of the root element.")]
        public int BorderWidth
        {
            get
            {
                // Reads the root element's scaled width, while the setter passes the raw value
                // through, so reading back can differ from what was written.
                return this.ShapedFormControlRootElement.FormBorderWidth;
            }
            set
            {
                this.ShapedFormControlRootElement.FormBorderWidth = value;
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // The pen and brush are created and disposed on every paint.
            using (Pen border = new Pen(this.BorderColor))
            {
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    border.Width = this.BorderWidth;

                    // The rectangle is one pixel smaller than the control because DrawRectangle
                    // covers width plus one pixels. This keeps the right and bottom edges visible.
                    e.Graphics.DrawRectangle(border, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                    e.Graphics.DrawString("Sample text", this.Font, brush, 10, 10);
                }
            }
        }
    }
}
