/*
 * Previews an image-shape background for an "ImageShape" repository item by hand-painting it into
 * the padded client area, minus room for a 17x17 size grip. It also draws that grip and a
 * one-pixel black frame. Hit testing reports the grip square to Windows as the bottom-right sizing
 * border, so the user can drag to resize the preview. Initialize pairs the preview element with
 * the cloned item and applies its settings; SynchronizeWithPropertyGrid reapplies them and
 * repaints.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Elements;
using Telerik.WinControls.Layouts;

namespace VisualStyleBuilder.Design
{
    public class ImageShapeEditorControl : VisualElementEditorBase
    {
        /// <summary>
        /// Shared by painting and hit testing, so the drawn grip and the area that starts a resize
        /// are the same square.
        /// </summary>
        private static Size gripSize = new Size(17, 17);

        private RadElement previewElement;

        public ImageShapeEditorControl()
        {
            this.previewElement = new RadElement();
            this.previewElement.BackgroundShape = new RadImageShape();
            // The filter is built from BackgroundShapeProperty alone, through the nested class
            // below.
            this.previewElement.PropertyFilter = new ImageShapePropertyFilter();
            // Repaints the whole control on every resize, since shape and grip positions depend on
            // the client size.
            this.ResizeRedraw = true;
        }

        public RadElement PreviewElement
        {
            get
            {
                return this.previewElement;
            }
        }

        public override string RepositoryType
        {
            get
            {
                return "ImageShape";
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle rect = this.GetClientRect();
            // Example: a 200x100 client with no padding gives rect (5,5,190,90), then shapeRect
            // 173x73, leaving a 17-pixel strip at the right and bottom for the grip.
            rect.Inflate(-5, -5);
            Rectangle shapeRect = rect;
            shapeRect.Width -= gripSize.Width;
            shapeRect.Height -= gripSize.Height;
            this.previewElement.BackgroundShape.Paint(e.Graphics, shapeRect);
            ControlPaint.DrawSizeGrip(e.Graphics, Color.Gray, this.GetGripRect());

            // The frame uses the full client rectangle and ignores padding; it is shrunk by one
            // because DrawRectangle draws the right and bottom edges one pixel past the given
            // size.
            rect = this.ClientRectangle;
            rect.Width -= 1;
            rect.Height -= 1;
            e.Graphics.DrawRectangle(Pens.Black, rect);
        }

        protected override void WndProc(ref Message m)
        {
            // The base result is computed first and is replaced only when the cursor is over the
            // grip; elsewhere the default answer stands.
            base.WndProc(ref m);

            if (m.Msg == 0x84)
            {
                // WM_NCHITTEST
                Point location = this.PointToClient(Control.MousePosition);
                if (this.GetGripRect().Contains(location))
                {
                    m.Result = (IntPtr)17; // Bottom right
                }
            }
        }

        internal override void Initialize(RepositoryItemViewModelBase itemModel, StyleRepository clonedItem)
        {
            base.Initialize(itemModel, clonedItem);
            // EditableObject pairs the preview element with the cloned item; the cloned item's
            // settings are then copied onto the element so the first paint shows them.
            this.EditableObject = new EditableRepositoryObject(this.previewElement, clonedItem);
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.previewElement, clonedItem);
        }

        internal override void SynchronizeWithPropertyGrid(StyleRepository clonedItem)
        {
            base.SynchronizeWithPropertyGrid(clonedItem);
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.previewElement, clonedItem);
            // Needed because painting is done by hand in OnPaint; without it the preview keeps its
            // old look until something else repaints it.
            this.Invalidate();
        }

        private Rectangle GetClientRect()
        {
            return LayoutUtils.DeflateRect(this.ClientRectangle, this.Padding);
        }

        /// <summary>
        /// The grip is the bottom-right 17x17 square of the padded client area, not of the
        /// 5-pixel-inset shape area, so with a 200x100 client it sits at (183,83).
        /// </summary>
        private Rectangle GetGripRect()
        {
            Rectangle rect = this.GetClientRect();
            return new Rectangle(
                rect.Right - gripSize.Width,
                rect.Bottom - gripSize.Height,
                gripSize.Width,
                gripSize.Height);
        }

        private class ImageShapePropertyFilter : PropertyFilter
        {
            public ImageShapePropertyFilter()
                : base(new RadProperty[] { RadElement.BackgroundShapeProperty })
            {
            }
        }
    }
}
