// Stand-in for the layout types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class DataLayoutItemValidatedEventArgs : System.EventArgs {
    public ErrorProvider ErrorProvider { get; set; }
}

public delegate void DataLayoutItemValidatedEventHandler(object sender, DataLayoutItemValidatedEventArgs e);

public partial class DoubleBufferedTableLayoutPanel : TableLayoutPanel {
}

public partial class RadDataLayoutElement : LightVisualElement {
    public event DataLayoutItemValidatedEventHandler ItemValidated;
}

public enum StepLayoutMode { Minimal, Normal, TopItemsGap }
}
