// Stand-in for the calendar types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class RadCalendar : RadControl {
    public RadCalendar() { this.CalendarElement = new RadCalendarElement(); }
    private RadCalendarElement calendarElement;
    public RadCalendarElement CalendarElement { get => this.calendarElement; set => this.SetPart(ref this.calendarElement, value); }
    /// <summary>
    /// These Show flags only store a value and have no link to CalendarElement; in Telerik's
    /// RadCalendar each one shows or hides that part of the calendar.
    /// </summary>
    public bool ShowColumnHeaders { get; set; }
    public bool ShowFooter { get; set; }
    public bool ShowRowHeaders { get; set; }
    public bool ShowViewHeader { get; set; }
    public bool ShowViewSelector { get; set; }
}

public partial class RadCalendarFastNavigationControl : RadControl {
    public RadCalendarFastNavigationControl() { Items = new RadItemOwnerCollection(this.RootElement); this.fastNavigationElement = new LightVisualElement(); }
    public RadItemOwnerCollection Items { get; private set; }
    private LightVisualElement fastNavigationElementPart;
    public LightVisualElement fastNavigationElement { get => this.fastNavigationElementPart; set => this.SetPart(ref this.fastNavigationElementPart, value); }
}

public partial class RadCalendarNavigationElement : LightVisualElement {
    public RadCalendarNavigationElement() { this.FastBackwardButton = new RadButtonElement(); this.FastForwardButton = new RadButtonElement(); this.NextButton = new RadButtonElement(); this.PreviousButton = new RadButtonElement(); }
    private RadButtonElement fastBackwardButton;
    public RadButtonElement FastBackwardButton { get => this.fastBackwardButton; set => this.SetPart(ref this.fastBackwardButton, value); }
    private RadButtonElement fastForwardButton;
    public RadButtonElement FastForwardButton { get => this.fastForwardButton; set => this.SetPart(ref this.fastForwardButton, value); }
    private RadButtonElement nextButton;
    public RadButtonElement NextButton { get => this.nextButton; set => this.SetPart(ref this.nextButton, value); }
    private RadButtonElement previousButton;
    public RadButtonElement PreviousButton { get => this.previousButton; set => this.SetPart(ref this.previousButton, value); }
}
}
