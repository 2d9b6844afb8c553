// Stand-in for small helpers of the control library: the base of filters (Telerik.WinControls),
// the matching of property filters (Telerik.WinControls.UI), DPI scaling (Telerik.WinControls)
// and rectangle layout arithmetic (Telerik.WinControls.Layouts).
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

namespace Telerik.WinControls.UI
{
    /// <summary>Passes the properties (descriptors or registered properties) named in its list; with no list, all.</summary>
    public partial class PropertyFilter : Filter
    {
        public RadProperty[] Properties { get; set; }

        public override bool Match(object item)
        {
            if (this.Properties == null)
            {
                return true;
            }
            string name = item is System.ComponentModel.PropertyDescriptor descriptor ? descriptor.Name
                : item is RadProperty property ? property.Name
                : null;
            return System.Array.Exists(this.Properties, p => p.Name == name);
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
