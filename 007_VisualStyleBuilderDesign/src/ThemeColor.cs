/*
 * Pairs a name with a Color; both stay settable after construction.
 */
using System.Drawing;

namespace VisualStyleBuilder.Design
{
    public class ThemeColor
    {
        public ThemeColor(string name, Color color)
        {
            this.Color = color;
            this.Name = name;
        }

        public Color Color
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
    }
}
