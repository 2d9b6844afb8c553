// Stand-in for the events types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class DockingChangedEventArgs : System.EventArgs {
}

public partial class ItemValidatedEventArgs : System.EventArgs {
    public ErrorProvider ErrorProvider { get; set; }
}

public delegate void ItemValidatedEventHandler(object sender, ItemValidatedEventArgs e);

public partial class SmartPasteButtonRequestEventArgs : System.EventArgs {
}

public partial class StateServiceStartingEventArgs : System.EventArgs {
    public bool Cancel { get; set; }
    public object Context { get; set; }
}
}
