// Stand-in for the waitingbar types of the Telerik.WinControls.UI namespace: plain WinForms-based
// controls and element classes with the members the theme designer (007) calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Enumerations;
using Telerik.Charting;
using Telerik.WinControls.UI.ConversationalUI;
using Telerik.WinControls.UI.Sparkline;
using Telerik.WinControls.UI.TaskBoard;
using Telerik.WinControls.UI.TreeMap;

namespace Telerik.WinControls.UI
{
public partial class DotsLineWaitingBarIndicatorElement : LightVisualElement {
}

public partial class DotsRingWaitingBarIndicatorElement : LightVisualElement {
}

public partial class DotsSpinnerWaitingBarIndicatorElement : LightVisualElement {
}

public partial class FadingRingWaitingBarIndicatorElement : LightVisualElement {
}

public partial class LineRingWaitingBarIndicatorElement : LightVisualElement {
}

public partial class RotatingRingsWaitingBarIndicatorElement : LightVisualElement {
}

public partial class SegmentedRingWaitingBarIndicatorElement : LightVisualElement {
}

/// <summary>
/// Telerik's enum also names the dot, line and ring indicator styles; this stub keeps only these
/// three values.
/// </summary>
public enum WaitingBarStyles { Dash, Indeterminate, Throbber }
}
