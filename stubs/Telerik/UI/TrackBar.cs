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
    public RadTrackBarBodyElement() { this.IndicatorContainerElement = new LightVisualElement(); this.ScaleContainerElement = new RadTrackBarBodyScaleContainerElement(); this.IndicatorContainerElement.Children.Add(new TrackBarIndicatorElement()); }
    private LightVisualElement indicatorContainerElement;
    public LightVisualElement IndicatorContainerElement { get => this.indicatorContainerElement; set => this.SetPart(ref this.indicatorContainerElement, value); }
    private RadTrackBarBodyScaleContainerElement scaleContainerElement;
    public RadTrackBarBodyScaleContainerElement ScaleContainerElement { get => this.scaleContainerElement; set => this.SetPart(ref this.scaleContainerElement, value); }
}

public partial class RadTrackBarBodyScaleContainerElement : LightVisualElement {
    public RadTrackBarBodyScaleContainerElement() { this.TopScaleElement = new RadTrackBarBodyScaleContainerTopScaleElement(); this.TrackBarLineElement = new LightVisualElement(); this.BottomScaleElement = new RadTrackBarBodyScaleContainerTopScaleElement(); }
    private RadTrackBarBodyScaleContainerTopScaleElement topScaleElement;
    public RadTrackBarBodyScaleContainerTopScaleElement TopScaleElement { get => this.topScaleElement; set => this.SetPart(ref this.topScaleElement, value); }
    private LightVisualElement trackBarLineElement;
    public LightVisualElement TrackBarLineElement { get => this.trackBarLineElement; set => this.SetPart(ref this.trackBarLineElement, value); }
    private RadTrackBarBodyScaleContainerTopScaleElement bottomScaleElement;
    public RadTrackBarBodyScaleContainerTopScaleElement BottomScaleElement { get => this.bottomScaleElement; set => this.SetPart(ref this.bottomScaleElement, value); }
}

public partial class RadTrackBarBodyScaleContainerTopScaleElement : LightVisualElement {
    public RadTrackBarBodyScaleContainerTopScaleElement() { this.LabelContainerElement = new TrackBarLabelContainerElement(); this.TickContainerElement = new TrackBarTickContainerElement(); }
    private TrackBarLabelContainerElement labelContainerElement;
    public TrackBarLabelContainerElement LabelContainerElement { get => this.labelContainerElement; set => this.SetPart(ref this.labelContainerElement, value); }
    private TrackBarTickContainerElement tickContainerElement;
    public TrackBarTickContainerElement TickContainerElement { get => this.tickContainerElement; set => this.SetPart(ref this.tickContainerElement, value); }
}

public partial class RadTrackBarElement : LightVisualElement {
    /// <summary>
    /// This stub element only builds its parts and stores two image settings. It has no Value,
    /// Minimum or Maximum and never places a thumb, unlike Telerik's RadTrackBarElement, which
    /// holds the trackbar's value and range.
    /// </summary>
    public RadTrackBarElement() { this.BodyElement = new RadTrackBarBodyElement(); this.LeftButton = new RadButtonElement(); this.RightButton = new RadButtonElement(); }
    public bool DrawBackgroundImage { get; set; }
    public Color ImageTransparentColor { get; set; }
    private RadTrackBarBodyElement bodyElement;
    public RadTrackBarBodyElement BodyElement { get => this.bodyElement; set => this.SetPart(ref this.bodyElement, value); }
    private RadButtonElement leftButton;
    public RadButtonElement LeftButton { get => this.leftButton; set => this.SetPart(ref this.leftButton, value); }
    private RadButtonElement rightButton;
    public RadButtonElement RightButton { get => this.rightButton; set => this.SetPart(ref this.rightButton, value); }
}

public partial class TrackBarIndicatorElement : LightVisualElement {
    public TrackBarIndicatorElement() { this.EndThumbElement = new LightVisualElement(); this.RangeElement = new LightVisualElement(); }
    private LightVisualElement endThumbElement;
    public LightVisualElement EndThumbElement { get => this.endThumbElement; set => this.SetPart(ref this.endThumbElement, value); }
    private LightVisualElement rangeElement;
    public LightVisualElement RangeElement { get => this.rangeElement; set => this.SetPart(ref this.rangeElement, value); }
}

public partial class TrackBarLabelContainerElement : LightVisualElement {
}

public partial class TrackBarLabelElement : LightVisualElement {
}

public partial class TrackBarTickContainerElement : LightVisualElement {
}

public partial class TrackBarTickElement : LightVisualElement {
    public TrackBarTickElement() { this.Line1 = new LightVisualElement(); this.Line2 = new LightVisualElement(); }
    private LightVisualElement line1;
    public LightVisualElement Line1 { get => this.line1; set => this.SetPart(ref this.line1, value); }
    private LightVisualElement line2;
    public LightVisualElement Line2 { get => this.line2; set => this.SetPart(ref this.line2, value); }
}
}
