// Stand-in for the trackbar types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class RadTrackBarBodyElement : LightVisualElement {
    public RadTrackBarBodyElement() { IndicatorContainerElement = AddPart(new LightVisualElement()); ScaleContainerElement = AddPart(new RadTrackBarBodyScaleContainerElement()); }
    public LightVisualElement IndicatorContainerElement { get; set; }
    public RadTrackBarBodyScaleContainerElement ScaleContainerElement { get; set; }
}

public partial class RadTrackBarBodyScaleContainerElement : LightVisualElement {
    public RadTrackBarBodyScaleContainerElement() { TopScaleElement = AddPart(new RadTrackBarBodyScaleContainerTopScaleElement()); TrackBarLineElement = AddPart(new LightVisualElement()); BottomScaleElement = AddPart(new RadTrackBarBodyScaleContainerTopScaleElement()); }
    public RadTrackBarBodyScaleContainerTopScaleElement TopScaleElement { get; set; }
    public LightVisualElement TrackBarLineElement { get; set; }
    public RadTrackBarBodyScaleContainerTopScaleElement BottomScaleElement { get; set; }
}

public partial class RadTrackBarBodyScaleContainerTopScaleElement : LightVisualElement {
    public RadTrackBarBodyScaleContainerTopScaleElement() { LabelContainerElement = AddPart(new TrackBarLabelContainerElement()); TickContainerElement = AddPart(new TrackBarTickContainerElement()); }
    public TrackBarLabelContainerElement LabelContainerElement { get; set; }
    public TrackBarTickContainerElement TickContainerElement { get; set; }
}

public partial class RadTrackBarElement : LightVisualElement {
    public RadTrackBarElement() { BodyElement = AddPart(new RadTrackBarBodyElement()); LeftButton = AddPart(new RadButtonElement()); RightButton = AddPart(new RadButtonElement()); }
    public bool DrawBackgroundImage { get; set; }
    public Color ImageTransparentColor { get; set; }
    public RadTrackBarBodyElement BodyElement { get; set; }
    public RadButtonElement LeftButton { get; set; }
    public RadButtonElement RightButton { get; set; }
}

public partial class TrackBarIndicatorElement : LightVisualElement {
    public TrackBarIndicatorElement() { EndThumbElement = AddPart(new LightVisualElement()); RangeElement = AddPart(new LightVisualElement()); }
    public LightVisualElement EndThumbElement { get; set; }
    public LightVisualElement RangeElement { get; set; }
}

public partial class TrackBarLabelContainerElement : LightVisualElement {
}

public partial class TrackBarLabelElement : LightVisualElement {
}

public partial class TrackBarTickContainerElement : LightVisualElement {
}

public partial class TrackBarTickElement : LightVisualElement {
    public TrackBarTickElement() { Line1 = AddPart(new LightVisualElement()); Line2 = AddPart(new LightVisualElement()); }
    public LightVisualElement Line1 { get; set; }
    public LightVisualElement Line2 { get; set; }
}
}
