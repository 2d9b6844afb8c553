/*
 * Builds a crumb outline: a rectangle whose right edge ends in an arrow tip 10 pixels deep.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Telerik.WinControls.Themes.Design
{
    [ToolboxItem(false)]
    public class RadBreadCrumbShape : ElementShape
    {
        public override GraphicsPath CreatePath(Rectangle bounds)
        {
            GraphicsPath path = new GraphicsPath();

            // For bounds 0,0,100,30 the points are (0,30), (0,0), (90,0), (100,15) and (90,30),
            // and the polygon closes back to the first point.
            path.AddPolygon(new Point[] { new Point(bounds.Left, bounds.Bottom), 
            new Point(bounds.Left, bounds.Top), 
            new Point(bounds.Right-10, bounds.Top), 
            new Point(bounds.Right, bounds.Top+bounds.Height/2), 
            new Point(bounds.Right-10,  bounds.Bottom)
            });
            
            return path;
        }
    }
}
