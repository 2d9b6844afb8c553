// Stand-in for the chart types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public enum ChartAreaType { Cartesian, Funnel, Pie, Polar }

public partial class RadChartDrillNavigatorElement : LightVisualElement {
}

public partial class RadChartLegendElement : LightVisualElement {
    public RadChartLegendElement() { this.StackElement = new LightVisualElement(); this.TitleElement = new LightVisualElement(); }
    private LightVisualElement stackElement;
    public LightVisualElement StackElement { get => this.stackElement; set => this.SetPart(ref this.stackElement, value); }
    private LightVisualElement titleElement;
    public LightVisualElement TitleElement { get => this.titleElement; set => this.SetPart(ref this.titleElement, value); }
}

public partial class RadSparklineViewAreaElement : LightVisualElement {
    public RadSparklineViewAreaElement() { Axes = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Axes { get; private set; }
}

public partial class RadarPointSeriesPolarAxisElement : LightVisualElement {
    public string Title { get; set; }
}
}
