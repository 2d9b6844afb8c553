// Stand-in for the split types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class RadSplitContainer : SplitPanel {
    public RadSplitContainer(Orientation arg0) : this() {  }
    public RadSplitContainer() { SplitContainerElement = AddPart(new LightVisualElement()); SplitPanels = new ControlItemCollection<SplitPanel>(this); }
    public bool IsCleanUpTarget { get; set; }
    public Orientation Orientation { get; set; }
    public LightVisualElement SplitContainerElement { get; set; }
    public ControlItemCollection<SplitPanel> SplitPanels { get; private set; }
    public int SplitterWidth { get; set; }
    public RadCollection<SplitterElement> Splitters { get; } = new RadCollection<SplitterElement>();
}

public partial class SplitPanel : RadControl {
    public SplitPanel() { SplitPanelElement = AddPart(new SplitPanelElement()); }
    public SplitPanelSizeInfo SizeInfo { get; set; }
    public SplitPanelElement SplitPanelElement { get; set; }
}

public partial class SplitPanelElement : LightVisualElement {
    public SplitPanelElement() { Border = AddPart(new BorderPrimitive()); Fill = AddPart(new FillPrimitive()); }
    public BorderPrimitive Border { get; set; }
    public FillPrimitive Fill { get; set; }
}

public partial class SplitterElement : LightVisualElement {
    public SplitterElement() { BackgroundFill = AddPart(new FillPrimitive()); Border = AddPart(new BorderPrimitive()); Layout = AddPart(new LightVisualElement()); }
    public FillPrimitive BackgroundFill { get; set; }
    public BorderPrimitive Border { get; set; }
    public LightVisualElement Layout { get; set; }
}
}
