// Stand-in for the enumerations of the control library's Telerik.WinControls namespace that the
// designer names (element layout and state, display styles, message icons, tree walks).
using System;

namespace Telerik.WinControls
{
    public enum ElementVisibility { Visible, Hidden, Collapsed }

    public enum ElementState { Initial, Loaded }

    public enum RadAutoSizeMode { WrapAroundChildren, FitToAvailableSize }

    public enum DisplayStyle { None, Text, Image, ImageAndText }

    public enum GradientStyles { Solid, Linear }

    public enum BorderBoxStyle { SingleBorder, FourBorders }

    public enum RadDropDownStyle { DropDown, DropDownList }

    public enum RadMessageIcon { None, Info, Question, Exclamation, Error }

    /// <summary>Order in which an element tree is walked.</summary>
    public enum TreeTraversalMode { DepthFirst, BreadthFirst }

    /// <summary>Which elements a pick under the mouse may select.</summary>
    public enum SelectElementOptions { Any, VisibleOnly }

    public enum ItemsChangeOperation { Inserted, Removed, Set, Cleared }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }

    public enum SortStyle { None, Ascending, Descending }

    public enum TickStyles { None, TopLeft, BottomRight, Both }
}
