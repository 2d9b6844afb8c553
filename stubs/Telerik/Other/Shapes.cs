// Stand-in for the element shapes of the control library's Telerik.WinControls namespace: an
// element's outline as a GraphicsPath, and the image used as an element's background shape.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Telerik.WinControls
{
    /// <summary>The outline an element is clipped and bordered with.</summary>
    public abstract partial class ElementShape : Component
    {
        public abstract GraphicsPath CreatePath(Rectangle bounds);
    }

    /// <summary>A rectangle with rounded corners of the given radius.</summary>
    public partial class RoundRectShape : ElementShape
    {
        public RoundRectShape() : this(5) { }
        public RoundRectShape(int radius) { this.Radius = radius; }

        public int Radius { get; set; }

        public override GraphicsPath CreatePath(Rectangle bounds)
        {
            return RoundedPath(bounds, this.Radius, true, true, true, true);
        }

        internal static GraphicsPath RoundedPath(Rectangle bounds, int radius, bool topLeft, bool topRight, bool bottomRight, bool bottomLeft)
        {
            GraphicsPath path = new GraphicsPath();
            int d = System.Math.Min(radius * 2, System.Math.Min(bounds.Width, bounds.Height));
            if (d <= 0)
            {
                path.AddRectangle(bounds);
                return path;
            }
            Rectangle arc = new Rectangle(bounds.Location, new Size(d, d));
            AddCorner(path, arc, 180, topLeft, bounds.Left, bounds.Top);
            arc.X = bounds.Right - d;
            AddCorner(path, arc, 270, topRight, bounds.Right, bounds.Top);
            arc.Y = bounds.Bottom - d;
            AddCorner(path, arc, 0, bottomRight, bounds.Right, bounds.Bottom);
            arc.X = bounds.Left;
            AddCorner(path, arc, 90, bottomLeft, bounds.Left, bounds.Bottom);
            path.CloseFigure();
            return path;
        }

        private static void AddCorner(GraphicsPath path, Rectangle arc, float startAngle, bool rounded, int x, int y)
        {
            if (rounded)
            {
                path.AddArc(arc, startAngle, 90);
            }
            else
            {
                path.AddLine(x, y, x, y);
            }
        }
    }

    /// <summary>A rectangle whose corners are rounded except, optionally, the bottom right one.</summary>
    public partial class OfficeShape : ElementShape
    {
        public OfficeShape() { }
        public OfficeShape(bool rightBottomCornerRounded) { this.RightBottomCornerRounded = rightBottomCornerRounded; }

        public bool RightBottomCornerRounded { get; set; }

        public override GraphicsPath CreatePath(Rectangle bounds)
        {
            return RoundRectShape.RoundedPath(bounds, 3, true, true, this.RightBottomCornerRounded, true);
        }
    }

    /// <summary>An image drawn stretched over an element as its background.</summary>
    public partial class RadImageShape
    {
        public Image Image { get; set; }

        public void Paint(Graphics g, RectangleF bounds)
        {
            if (this.Image != null)
            {
                g.DrawImage(this.Image, bounds);
            }
        }
    }
}
