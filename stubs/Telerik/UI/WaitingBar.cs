// Stand-in for the waitingbar types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class DotsLineWaitingBarIndicatorElement : LightVisualElement {
}

public partial class DotsRingWaitingBarIndicatorElement : LightVisualElement {
}

public partial class DotsSpinnerWaitingBarIndicatorElement : LightVisualElement {
}

public partial class FadingRingWaitingBarIndicatorElement : LightVisualElement {
}

public partial class LineRingWaitingBarIndicatorElement : LightVisualElement {
}

public partial class RadWaitingBar : RadControl {
    public RadWaitingBar() { this.WaitingBarElement = new RadWaitingBarElement(); WaitingIndicators = new RadElementOwnerCollection<WaitingBarIndicatorElement>(this.RootElement); }
    public bool ShowText { get; set; }
    public void StartWaiting() { }
    private RadWaitingBarElement waitingBarElement;
    public RadWaitingBarElement WaitingBarElement { get => this.waitingBarElement; set => this.SetPart(ref this.waitingBarElement, value); }
    public RadElementOwnerCollection<WaitingBarIndicatorElement> WaitingIndicators { get; private set; }
    public WaitingBarStyles WaitingStyle { get; set; }
}

public partial class RadWaitingBarElement : LightVisualElement {
    public RadWaitingBarElement() { this.ContentElement = new LightVisualElement(); this.SeparatorElement = new SeparatorElement(); this.TextElement = new LightVisualElement(); }
    private LightVisualElement contentElement;
    public LightVisualElement ContentElement { get => this.contentElement; set => this.SetPart(ref this.contentElement, value); }
    private SeparatorElement separatorElement;
    public SeparatorElement SeparatorElement { get => this.separatorElement; set => this.SetPart(ref this.separatorElement, value); }
    public void StartWaiting() { }
    private LightVisualElement textElement;
    public LightVisualElement TextElement { get => this.textElement; set => this.SetPart(ref this.textElement, value); }
}

public partial class RotatingRingsWaitingBarIndicatorElement : LightVisualElement {
}

public partial class SegmentedRingWaitingBarIndicatorElement : LightVisualElement {
}

public partial class WaitingBarIndicatorElement : LightVisualElement {
    public WaitingBarIndicatorElement() { this.SeparatorElement = new SeparatorElement(); }
    private SeparatorElement separatorElement;
    public SeparatorElement SeparatorElement { get => this.separatorElement; set => this.SetPart(ref this.separatorElement, value); }
}

public enum WaitingBarStyles { Dash, Indeterminate, Throbber }
}
