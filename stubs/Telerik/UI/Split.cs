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
    /// <summary>
    /// This stub ignores the orientation argument, so Orientation stays Horizontal. Telerik's
    /// constructor applies the given orientation.
    /// </summary>
    public RadSplitContainer(Orientation arg0) : this() {  }
    public RadSplitContainer() { this.SplitContainerElement = new LightVisualElement(); SplitPanels = new ControlItemCollection<SplitPanel>(this); }
    public bool IsCleanUpTarget { get; set; }
    public Orientation Orientation { get; set; }
    private LightVisualElement splitContainerElement;
    public LightVisualElement SplitContainerElement { get => this.splitContainerElement; set => this.SetPart(ref this.splitContainerElement, value); }
    public ControlItemCollection<SplitPanel> SplitPanels { get; private set; }
    public int SplitterWidth { get; set; }
    /// <summary>
    /// Nothing in this stub fills Splitters, so it stays empty however many panels are added.
    /// Telerik places splitters between the panels.
    /// </summary>
    public RadCollection<SplitterElement> Splitters { get; } = new RadCollection<SplitterElement>();
}

public partial class SplitPanel : RadControl {
    public SplitPanel() { this.SplitPanelElement = new SplitPanelElement(); }
    public SplitPanelSizeInfo SizeInfo { get; set; }
    private SplitPanelElement splitPanelElement;
    public SplitPanelElement SplitPanelElement { get => this.splitPanelElement; set => this.SetPart(ref this.splitPanelElement, value); }
}

public partial class SplitPanelElement : LightVisualElement {
    public SplitPanelElement() { this.Border = new BorderPrimitive(); this.Fill = new FillPrimitive(); }
    private BorderPrimitive border;
    public BorderPrimitive Border { get => this.border; set => this.SetPart(ref this.border, value); }
    private FillPrimitive fill;
    public FillPrimitive Fill { get => this.fill; set => this.SetPart(ref this.fill, value); }
}

public partial class SplitterElement : LightVisualElement {
    public SplitterElement() { this.BackgroundFill = new FillPrimitive(); this.Border = new BorderPrimitive(); this.Layout = new LightVisualElement(); }
    private FillPrimitive backgroundFill;
    public FillPrimitive BackgroundFill { get => this.backgroundFill; set => this.SetPart(ref this.backgroundFill, value); }
    private BorderPrimitive border;
    public BorderPrimitive Border { get => this.border; set => this.SetPart(ref this.border, value); }
    private LightVisualElement layout;
    public LightVisualElement Layout { get => this.layout; set => this.SetPart(ref this.layout, value); }
}
}
