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
    public RadSchedulerNavigator() { this.SchedulerNavigatorElement = new RadSchedulerNavigatorElement(); }
    private RadSchedulerNavigatorElement schedulerNavigatorElement;
    public RadSchedulerNavigatorElement SchedulerNavigatorElement { get => this.schedulerNavigatorElement; set => this.SetPart(ref this.schedulerNavigatorElement, value); }
}

public partial class RadSchedulerNavigatorElement : LightVisualElement {
    public RadSchedulerNavigatorElement() { this.DateLabel = new LightVisualElement(); this.DateSelectorButton = new RadButtonElement(); this.DayViewButton = new RadButtonElement(); this.NavigateBackwardsButton = new RadButtonElement(); this.NavigateForwardsButton = new RadButtonElement(); this.NavigateTodayButton = new RadButtonElement(); this.NavigationPanel = new LightVisualElement(); this.NavigationPanelBorder = new BorderPrimitive(); this.NavigationPanelFill = new FillPrimitive(); this.ShowWeekendCheckBox = new RadCheckBoxElement(); this.ShowWeekendCheckBoxPanel = new LightVisualElement(); this.TimeZoneLabel = new LightVisualElement(); this.TimeZonesDropDown = new RadDropDownListElement(); this.TimeZonesElementLayout = new LightVisualElement(); this.TodayButtonElementLayout = new LightVisualElement(); this.ViewPanel = new LightVisualElement(); this.ViewPanelBorder = new BorderPrimitive(); this.ViewPanelFill = new FillPrimitive(); }
    private LightVisualElement dateLabel;
    public LightVisualElement DateLabel { get => this.dateLabel; set => this.SetPart(ref this.dateLabel, value); }
    private RadButtonElement dateSelectorButton;
    public RadButtonElement DateSelectorButton { get => this.dateSelectorButton; set => this.SetPart(ref this.dateSelectorButton, value); }
    private RadButtonElement dayViewButton;
    public RadButtonElement DayViewButton { get => this.dayViewButton; set => this.SetPart(ref this.dayViewButton, value); }
    private RadButtonElement navigateBackwardsButton;
    public RadButtonElement NavigateBackwardsButton { get => this.navigateBackwardsButton; set => this.SetPart(ref this.navigateBackwardsButton, value); }
    private RadButtonElement navigateForwardsButton;
    public RadButtonElement NavigateForwardsButton { get => this.navigateForwardsButton; set => this.SetPart(ref this.navigateForwardsButton, value); }
    private RadButtonElement navigateTodayButton;
    public RadButtonElement NavigateTodayButton { get => this.navigateTodayButton; set => this.SetPart(ref this.navigateTodayButton, value); }
    private LightVisualElement navigationPanel;
    public LightVisualElement NavigationPanel { get => this.navigationPanel; set => this.SetPart(ref this.navigationPanel, value); }
    private BorderPrimitive navigationPanelBorder;
    public BorderPrimitive NavigationPanelBorder { get => this.navigationPanelBorder; set => this.SetPart(ref this.navigationPanelBorder, value); }
    private FillPrimitive navigationPanelFill;
    public FillPrimitive NavigationPanelFill { get => this.navigationPanelFill; set => this.SetPart(ref this.navigationPanelFill, value); }
    private RadCheckBoxElement showWeekendCheckBox;
    public RadCheckBoxElement ShowWeekendCheckBox { get => this.showWeekendCheckBox; set => this.SetPart(ref this.showWeekendCheckBox, value); }
    private LightVisualElement showWeekendCheckBoxPanel;
    public LightVisualElement ShowWeekendCheckBoxPanel { get => this.showWeekendCheckBoxPanel; set => this.SetPart(ref this.showWeekendCheckBoxPanel, value); }
    private LightVisualElement timeZoneLabel;
    public LightVisualElement TimeZoneLabel { get => this.timeZoneLabel; set => this.SetPart(ref this.timeZoneLabel, value); }
    private RadDropDownListElement timeZonesDropDown;
    public RadDropDownListElement TimeZonesDropDown { get => this.timeZonesDropDown; set => this.SetPart(ref this.timeZonesDropDown, value); }
    private LightVisualElement timeZonesElementLayout;
    public LightVisualElement TimeZonesElementLayout { get => this.timeZonesElementLayout; set => this.SetPart(ref this.timeZonesElementLayout, value); }
    private LightVisualElement todayButtonElementLayout;
    public LightVisualElement TodayButtonElementLayout { get => this.todayButtonElementLayout; set => this.SetPart(ref this.todayButtonElementLayout, value); }
    private LightVisualElement viewPanel;
    public LightVisualElement ViewPanel { get => this.viewPanel; set => this.SetPart(ref this.viewPanel, value); }
    private BorderPrimitive viewPanelBorder;
    public BorderPrimitive ViewPanelBorder { get => this.viewPanelBorder; set => this.SetPart(ref this.viewPanelBorder, value); }
    private FillPrimitive viewPanelFill;
    public FillPrimitive ViewPanelFill { get => this.viewPanelFill; set => this.SetPart(ref this.viewPanelFill, value); }
}
}
