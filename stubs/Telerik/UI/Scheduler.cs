// Stand-in for the scheduler types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class RadSchedulerNavigator : RadControl {
    public RadSchedulerNavigator() { SchedulerNavigatorElement = AddPart(new RadSchedulerNavigatorElement()); }
    public RadSchedulerNavigatorElement SchedulerNavigatorElement { get; set; }
}

public partial class RadSchedulerNavigatorElement : LightVisualElement {
    public RadSchedulerNavigatorElement() { DateLabel = AddPart(new LightVisualElement()); DateSelectorButton = AddPart(new RadButtonElement()); DayViewButton = AddPart(new RadButtonElement()); NavigateBackwardsButton = AddPart(new RadButtonElement()); NavigateForwardsButton = AddPart(new RadButtonElement()); NavigateTodayButton = AddPart(new RadButtonElement()); NavigationPanel = AddPart(new LightVisualElement()); NavigationPanelBorder = AddPart(new BorderPrimitive()); NavigationPanelFill = AddPart(new FillPrimitive()); ShowWeekendCheckBox = AddPart(new RadCheckBoxElement()); ShowWeekendCheckBoxPanel = AddPart(new LightVisualElement()); TimeZoneLabel = AddPart(new LightVisualElement()); TimeZonesDropDown = AddPart(new RadDropDownListElement()); TimeZonesElementLayout = AddPart(new LightVisualElement()); TodayButtonElementLayout = AddPart(new LightVisualElement()); ViewPanel = AddPart(new LightVisualElement()); ViewPanelBorder = AddPart(new BorderPrimitive()); ViewPanelFill = AddPart(new FillPrimitive()); }
    public LightVisualElement DateLabel { get; set; }
    public RadButtonElement DateSelectorButton { get; set; }
    public RadButtonElement DayViewButton { get; set; }
    public RadButtonElement NavigateBackwardsButton { get; set; }
    public RadButtonElement NavigateForwardsButton { get; set; }
    public RadButtonElement NavigateTodayButton { get; set; }
    public LightVisualElement NavigationPanel { get; set; }
    public BorderPrimitive NavigationPanelBorder { get; set; }
    public FillPrimitive NavigationPanelFill { get; set; }
    public RadCheckBoxElement ShowWeekendCheckBox { get; set; }
    public LightVisualElement ShowWeekendCheckBoxPanel { get; set; }
    public LightVisualElement TimeZoneLabel { get; set; }
    public RadDropDownListElement TimeZonesDropDown { get; set; }
    public LightVisualElement TimeZonesElementLayout { get; set; }
    public LightVisualElement TodayButtonElementLayout { get; set; }
    public LightVisualElement ViewPanel { get; set; }
    public BorderPrimitive ViewPanelBorder { get; set; }
    public FillPrimitive ViewPanelFill { get; set; }
}
}
