// Stand-in for small helpers of the control library: the base of property filters
// (Telerik.WinControls), DPI scaling (Telerik.WinControls) and rectangle layout arithmetic
// (Telerik.WinControls.Layouts).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>Decides whether an item (for property filters, a property descriptor) passes.</summary>
    public abstract partial class Filter
    {
        public abstract bool Match(object item);
    }

    public static partial class TelerikDpiHelper
    {
        /// <summary>Scales a length by the horizontal DPI factor, rounding to whole pixels.</summary>
        public static int ScaleInt(int value, SizeF scaleFactor)
        {
            return (int)Math.Round(value * scaleFactor.Width);
        }
    }
}

namespace Telerik.WinControls.Layouts
{
    public static partial class LayoutUtils
    {
        /// <summary>The rectangle shrunk by the padding on each side.</summary>
        public static Rectangle DeflateRect(Rectangle rect, Padding padding)
        {
            return new Rectangle(rect.X + padding.Left, rect.Y + padding.Top,
                rect.Width - padding.Horizontal, rect.Height - padding.Vertical);
        }
    }
}
