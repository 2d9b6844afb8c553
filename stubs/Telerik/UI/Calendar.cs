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
    public RadCalendar() { CalendarElement = AddPart(new RadCalendarElement()); }
    public RadCalendarElement CalendarElement { get; set; }
    public bool ShowColumnHeaders { get; set; }
    public bool ShowFooter { get; set; }
    public bool ShowRowHeaders { get; set; }
    public bool ShowViewHeader { get; set; }
    public bool ShowViewSelector { get; set; }
}

public partial class RadCalendarElement : LightVisualElement {
    public RadCalendarElement() { CalendarNavigationElement = AddPart(new RadCalendarNavigationElement()); CalendarStatusElement = AddPart(new LightVisualElement()); CalendarVisualElement = AddPart(new LightVisualElement()); }
    public RadCalendarNavigationElement CalendarNavigationElement { get; set; }
    public LightVisualElement CalendarStatusElement { get; set; }
    public LightVisualElement CalendarVisualElement { get; set; }
}

public partial class RadCalendarFastNavigationControl : RadControl {
    public RadCalendarFastNavigationControl() { Items = new RadItemOwnerCollection(this.RootElement); fastNavigationElement = AddPart(new LightVisualElement()); }
    public RadItemOwnerCollection Items { get; private set; }
    public LightVisualElement fastNavigationElement { get; set; }
}

public partial class RadCalendarNavigationElement : LightVisualElement {
    public RadCalendarNavigationElement() { FastBackwardButton = AddPart(new RadButtonElement()); FastForwardButton = AddPart(new RadButtonElement()); NextButton = AddPart(new RadButtonElement()); PreviousButton = AddPart(new RadButtonElement()); }
    public RadButtonElement FastBackwardButton { get; set; }
    public RadButtonElement FastForwardButton { get; set; }
    public RadButtonElement NextButton { get; set; }
    public RadButtonElement PreviousButton { get; set; }
}
}
