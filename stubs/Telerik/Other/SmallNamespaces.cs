// Stand-in for small parts of the control library: filter operators (Telerik.WinControls.Data),
// gradient stops (.Drawing), text shadows (.Paint) and list position events (.UI.Data).
using System;
using System.Drawing;

namespace Telerik.WinControls.Data
{
    public enum FilterOperator { None, IsEqualTo, IsNotEqualTo, Contains, NotContains, StartsWith, EndsWith }
}

namespace Telerik.WinControls.Drawing
{
    public partial class GradientStop
    {
        public GradientStop(Color color, float position) { this.Color = color; this.Position = position; }
        public Color Color { get; set; }
        public float Position { get; set; }
    }
}

namespace Telerik.WinControls.Paint
{
    /// <summary>Drop shadow of a text: offset (depth) and color.</summary>
    public partial class ShadowSettings
    {
        public ShadowSettings(Point depth, Color shadowColor) { this.Depth = depth; this.ShadowColor = shadowColor; }
        public Point Depth { get; set; }
        public Color ShadowColor { get; set; }
    }
}

namespace Telerik.WinControls.UI.Data
{
    public partial class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position) { this.Position = position; }
        public int Position { get; }
    }

    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);
}
