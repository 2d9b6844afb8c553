// Stand-in for the map types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class LocalMapProvider {
    /// <summary>
    /// Clone, GetSupportedViews and LoadTile return null and SetView does nothing in this stub,
    /// whereas the Telerik provider returns a copy of itself, its list of views and the requested
    /// tile image, and switches to the given view.
    /// </summary>
    public virtual object Clone() => default;
    public string DirectoryPath { get; set; }
    public string FileFormat { get; set; }
    public virtual List<MapViewInfo> GetSupportedViews() => default;
    public bool Initialized { get; set; }
    public virtual Image LoadTile(int x, int y, int zoom) => default;
    public int MaxZoomLevel { get; set; }
    public int MinZoomLevel { get; set; }
    public Image NoImageAvailable { get; set; }
    public virtual void SetView(MapViewInfo view) { }
}

public partial class MapLegendItemElement : LightVisualElement {
    public MapLegendItemElement() { this.ColorElement = new LightVisualElement(); this.TextElement = new LightVisualElement(); }
    private LightVisualElement colorElement;
    public LightVisualElement ColorElement { get => this.colorElement; set => this.SetPart(ref this.colorElement, value); }
    private LightVisualElement textElement;
    public LightVisualElement TextElement { get => this.textElement; set => this.SetPart(ref this.textElement, value); }
}

public partial class MapNavigationBarElement : LightVisualElement {
}

public partial class MapViewInfo {
    /// <summary>
    /// The four arguments are ignored here, so Name stays null and IsCurrent false; the Telerik
    /// constructor keeps the name it is given.
    /// </summary>
    public MapViewInfo(string text0, bool flag1, bool flag2, bool flag3) : this() {  }
    public MapViewInfo() {  }
    public bool IsCurrent { get; set; }
    public string Name { get; set; }
}

public partial class RadHeatMap : RadControl {
    public RadHeatMap() { this.HeatMapElement = new LightVisualElement(); }
    public Telerik.WinControls.UI.HeatMap.HeatMapDefinition Definition { get; set; }
    private LightVisualElement heatMapElement;
    public LightVisualElement HeatMapElement { get => this.heatMapElement; set => this.SetPart(ref this.heatMapElement, value); }
    public string Title { get; set; }
}

public partial class RadMap : RadControl {
    public RadMap() { this.MapElement = new RadMapElement(); }
    private RadMapElement mapElement;
    public RadMapElement MapElement { get => this.mapElement; set => this.SetPart(ref this.mapElement, value); }
}

public partial class RadMapElement : LightVisualElement {
    public RadMapElement() { this.LegendElement = new MapLegendElement(); this.MiniMapElement = new RadMapMiniMapElement(); this.NavigationBarElement = new MapNavigationBarElement(); this.Providers = new RadMapProvidersElement(); this.ScaleIndicatorElement = new LightVisualElement(); this.SearchBarElement = new RadMapSearchBarElement(); }
    private MapLegendElement legendElement;
    public MapLegendElement LegendElement { get => this.legendElement; set => this.SetPart(ref this.legendElement, value); }
    private RadMapMiniMapElement miniMapElement;
    public RadMapMiniMapElement MiniMapElement { get => this.miniMapElement; set => this.SetPart(ref this.miniMapElement, value); }
    private MapNavigationBarElement navigationBarElement;
    public MapNavigationBarElement NavigationBarElement { get => this.navigationBarElement; set => this.SetPart(ref this.navigationBarElement, value); }
    private RadMapProvidersElement providers;
    public RadMapProvidersElement Providers { get => this.providers; set => this.SetPart(ref this.providers, value); }
    private LightVisualElement scaleIndicatorElement;
    public LightVisualElement ScaleIndicatorElement { get => this.scaleIndicatorElement; set => this.SetPart(ref this.scaleIndicatorElement, value); }
    private RadMapSearchBarElement searchBarElement;
    public RadMapSearchBarElement SearchBarElement { get => this.searchBarElement; set => this.SetPart(ref this.searchBarElement, value); }
}

public partial class RadMapLegendElement : LightVisualElement {
    public RadMapLegendElement() { this.SubtitleElement = new LightVisualElement(); this.TitleElement = new LightVisualElement(); }
    public ILegendInfoProvider LegendInfoProvider { get; set; }
    private LightVisualElement subtitleElement;
    public LightVisualElement SubtitleElement { get => this.subtitleElement; set => this.SetPart(ref this.subtitleElement, value); }
    private LightVisualElement titleElement;
    public LightVisualElement TitleElement { get => this.titleElement; set => this.SetPart(ref this.titleElement, value); }
}

public partial class RadMapMiniMapElement : LightVisualElement {
    public RadMapMiniMapElement() { this.ToggleMiniMapButton = new RadButtonElement(); }
    private RadButtonElement toggleMiniMapButton;
    public RadButtonElement ToggleMiniMapButton { get => this.toggleMiniMapButton; set => this.SetPart(ref this.toggleMiniMapButton, value); }
}

public partial class RadMapProvidersElement : LightVisualElement {
    /// <summary>
    /// The provider passed in is dropped in this stub, while in Telerik the map keeps each added
    /// provider and draws its tiles.
    /// </summary>
    public void Add(object value0) { }
}

public partial class RadMapSearchBarElement : LightVisualElement {
    public RadMapSearchBarElement() { this.SearchIconElement = new LightVisualElement(); this.SearchTextBoxElement = new RadTextBoxElement(); }
    private LightVisualElement searchIconElement;
    public LightVisualElement SearchIconElement { get => this.searchIconElement; set => this.SetPart(ref this.searchIconElement, value); }
    private RadTextBoxElement searchTextBoxElement;
    public RadTextBoxElement SearchTextBoxElement { get => this.searchTextBoxElement; set => this.SetPart(ref this.searchTextBoxElement, value); }
}

public partial class RadTreeMap : RadControl {
    public RadTreeMap() { this.TreeMapElement = new LightVisualElement(); }
    public RadCollection<TreeMapDataItemGroup> Groups { get; } = new RadCollection<TreeMapDataItemGroup>();
    public RadCollection<TreeMapDataItem> Items { get; } = new RadCollection<TreeMapDataItem>();
    public string Title { get; set; }
    private LightVisualElement treeMapElement;
    public LightVisualElement TreeMapElement { get => this.treeMapElement; set => this.SetPart(ref this.treeMapElement, value); }
}
}
