// Stand-in for the tabs types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class RadTabStrip : RadControl {
    public RadTabStrip() { Items = new RadItemOwnerCollection(this.RootElement); this.TabStripElement = new LightVisualElement(); }
    public RadItemOwnerCollection Items { get; private set; }
    public TabItem SelectedTab { get; set; }
    private LightVisualElement tabStripElement;
    public LightVisualElement TabStripElement { get => this.tabStripElement; set => this.SetPart(ref this.tabStripElement, value); }
}

public partial class TabEventArgs : System.EventArgs {
    public TabItem TabItem { get; set; }
}

public partial class TabItem {
    public bool IsSelected { get; set; }
    public object Tag { get; set; }
    public string Text { get; set; }
}
}
