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

public partial class MapLegendElement : LightVisualElement {
    public MapLegendElement() { ItemStackElement = AddPart(new LightVisualElement()); SubtitleElement = AddPart(new LightVisualElement()); TitleElement = AddPart(new LightVisualElement()); }
    public LightVisualElement ItemStackElement { get; set; }
    public LightVisualElement SubtitleElement { get; set; }
    public LightVisualElement TitleElement { get; set; }
    public ILegendInfoProvider LegendInfoProvider { get; set; }
}

public partial class MapLegendItemElement : LightVisualElement {
    public MapLegendItemElement() { ColorElement = AddPart(new LightVisualElement()); TextElement = AddPart(new LightVisualElement()); }
    public LightVisualElement ColorElement { get; set; }
    public LightVisualElement TextElement { get; set; }
}

public partial class MapNavigationBarElement : LightVisualElement {
}

public partial class MapViewInfo {
    public MapViewInfo(string text0, bool flag1, bool flag2, bool flag3) : this() {  }
    public MapViewInfo() {  }
    public bool IsCurrent { get; set; }
    public string Name { get; set; }
}

public partial class RadHeatMap : RadControl {
    public RadHeatMap() { HeatMapElement = AddPart(new LightVisualElement()); }
    public Telerik.WinControls.UI.HeatMap.HeatMapDefinition Definition { get; set; }
    public LightVisualElement HeatMapElement { get; set; }
    public string Title { get; set; }
}

public partial class RadMap : RadControl {
    public RadMap() { MapElement = AddPart(new RadMapElement()); }
    public RadMapElement MapElement { get; set; }
}

public partial class RadMapElement : LightVisualElement {
    public RadMapElement() { LegendElement = AddPart(new MapLegendElement()); MiniMapElement = AddPart(new RadMapMiniMapElement()); NavigationBarElement = AddPart(new MapNavigationBarElement()); Providers = AddPart(new RadMapProvidersElement()); ScaleIndicatorElement = AddPart(new LightVisualElement()); SearchBarElement = AddPart(new RadMapSearchBarElement()); }
    public MapLegendElement LegendElement { get; set; }
    public RadMapMiniMapElement MiniMapElement { get; set; }
    public MapNavigationBarElement NavigationBarElement { get; set; }
    public RadMapProvidersElement Providers { get; set; }
    public LightVisualElement ScaleIndicatorElement { get; set; }
    public RadMapSearchBarElement SearchBarElement { get; set; }
}

public partial class RadMapLegendElement : LightVisualElement {
    public RadMapLegendElement() { SubtitleElement = AddPart(new LightVisualElement()); TitleElement = AddPart(new LightVisualElement()); }
    public ILegendInfoProvider LegendInfoProvider { get; set; }
    public LightVisualElement SubtitleElement { get; set; }
    public LightVisualElement TitleElement { get; set; }
}

public partial class RadMapMiniMapElement : LightVisualElement {
    public RadMapMiniMapElement() { ToggleMiniMapButton = AddPart(new RadButtonElement()); }
    public RadButtonElement ToggleMiniMapButton { get; set; }
}

public partial class RadMapProvidersElement : LightVisualElement {
    public void Add(object value0) { }
}

public partial class RadMapSearchBarElement : LightVisualElement {
    public RadMapSearchBarElement() { SearchIconElement = AddPart(new LightVisualElement()); SearchTextBoxElement = AddPart(new RadTextBoxElement()); }
    public LightVisualElement SearchIconElement { get; set; }
    public RadTextBoxElement SearchTextBoxElement { get; set; }
}

public partial class RadTreeMap : RadControl {
    public RadTreeMap() { TreeMapElement = AddPart(new LightVisualElement()); }
    public RadCollection<TreeMapDataItemGroup> Groups { get; } = new RadCollection<TreeMapDataItemGroup>();
    public RadCollection<TreeMapDataItem> Items { get; } = new RadCollection<TreeMapDataItem>();
    public string Title { get; set; }
    public LightVisualElement TreeMapElement { get; set; }
}
}
