// Stand-in for the panorama types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class RadPanorama : RadControl {
    public RadPanorama() { this.PanoramaElement = new RadPanoramaElement(); }
    public RadItemOwnerCollection Groups => this.PanoramaElement.Groups;
    private RadPanoramaElement panoramaElement;
    public RadPanoramaElement PanoramaElement { get => this.panoramaElement; set => this.SetPart(ref this.panoramaElement, value); }
    public bool ShowGroups { get; set; }
}

public partial class RadPanoramaElement : LightVisualElement {
    public RadPanoramaElement() { this.BackgroundImagePrimitive = new LightVisualElement(); Groups = new RadItemOwnerCollection(this); }
    private LightVisualElement backgroundImagePrimitive;
    public LightVisualElement BackgroundImagePrimitive { get => this.backgroundImagePrimitive; set => this.SetPart(ref this.backgroundImagePrimitive, value); }
    public RadItemOwnerCollection Groups { get; private set; }
}

public partial class RadTileElement : LightVisualElement {
    /// <summary>
    /// Plain values that no layout reads in this stub; in Telerik, Row, Column, RowSpan and ColSpan
    /// place and size the tile in its group's grid.
    /// </summary>
    public int ColSpan { get; set; }
    public int Column { get; set; }
    public int Row { get; set; }
    public int RowSpan { get; set; }
}

public partial class TileGroupElement : LightVisualElement {
    public TileGroupElement() { Items = new RadItemOwnerCollection(this); }
    public int ColumnsCount { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public int RowsCount { get; set; }
}
}
