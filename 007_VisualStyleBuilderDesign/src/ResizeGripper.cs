/*
 * Holds a resize direction and a rectangle that starts empty. Both are internal fields, so code in
 * the same assembly can set them, while outside callers get read-only properties.
 */
using System.Drawing;

namespace VisualStyleBuilder.Design
{
    public class ResizeGripper
    {
        internal Rectangle bounds;
        internal ResizeDirection direction;

        public ResizeGripper(ResizeDirection direction)
        {
            this.direction = direction;
            this.bounds = Rectangle.Empty;
        }

        public Rectangle Bounds
        {
            get
            {
                return bounds;
            }
        }

        public ResizeDirection Direction
        {
            get
            {
                return direction;
            }
        }
    }
}
