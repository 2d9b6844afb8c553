/*
 * Builds the style-builder metadata for a scheduler navigator preview. RegisterChildInfos first
 * registers the navigator element's whole tree recursively. It then drops the first two generated
 * children and re-adds the layout panels explicitly with fixed display names, followed by button,
 * checkbox, label and time-zone entries. Every entry after the recursive call is attached under
 * the navigator's own entry, so the navigator element is the single root of this subtree.
 */
using Telerik.WinControls.UI;
using Telerik.WinControls.Design;
using Telerik.WinControls.Themes.UI;
using Telerik.WinControls.Themes;
using System.Drawing;
using Telerik.WinControls;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace VisualStyleBuilder.Design
{
    public class VsbSchedulerNavigatorMetadata : VsbGenericControlMetadata<RadSchedulerNavigator>
    {
        public VsbSchedulerNavigatorMetadata()
            : base("RadSchedulerNavigator")
        {
        }

        protected override RadSchedulerNavigator CreatePreviewControl()
        {
            RadSchedulerNavigator navigator = new RadSchedulerNavigator();
            // A minimum width of 650 with a height of 0 widens the preview but leaves its height
            // unconstrained.
            navigator.MinimumSize = new Size(650, 0);

            return navigator;
        }

        protected override void RegisterChildInfos(RadSchedulerNavigator control)
        {
            base.RegisterChildInfos(control);

            // This call is made on the control metadata, so the returned entry becomes the root
            // that everything below is nested under.
            VsbItemMetadata navigatorItemMetadata = this.AddItemInfoFromElementRecursive(control.SchedulerNavigatorElement);
            //Remove ViewButtonsLayout and NavigationButtonsLayout
            navigatorItemMetadata.RemoveChildMetadata(navigatorItemMetadata.GetChildMetadata<VsbItemMetadata>(0));
            // Index 0 is used twice because the first removal shifts the next child into position
            // 0. The two calls assume the recursive registration produced at least two children,
            // in the order the comment above names.
            navigatorItemMetadata.RemoveChildMetadata(navigatorItemMetadata.GetChildMetadata<VsbItemMetadata>(0));

            //Add Layouts and panels
            VsbElementMetadata viewElementMetadata = new VsbElementMetadata(control.SchedulerNavigatorElement.ViewPanel);
            // One variable is reused for every panel. Each instance is added before the variable
            // is reassigned, so each panel keeps its own entry and display name.
            viewElementMetadata.DisplayText = "ViewButtonsLayout";
            navigatorItemMetadata.AddChildMetadata(viewElementMetadata);
            viewElementMetadata = new VsbElementMetadata(control.SchedulerNavigatorElement.ShowWeekendCheckBoxPanel);
            viewElementMetadata.DisplayText = "ShowWeekendCheckboxLayout";
            navigatorItemMetadata.AddChildMetadata(viewElementMetadata);
            viewElementMetadata = new VsbElementMetadata(control.SchedulerNavigatorElement.NavigationPanel);
            viewElementMetadata.DisplayText = "NavigationButtonsLayout";
            navigatorItemMetadata.AddChildMetadata(viewElementMetadata);
            viewElementMetadata = new VsbElementMetadata(control.SchedulerNavigatorElement.ViewPanelFill);
            viewElementMetadata.DisplayText = "ViewPanelFill";
            navigatorItemMetadata.AddChildMetadata(viewElementMetadata);
            viewElementMetadata = new VsbElementMetadata(control.SchedulerNavigatorElement.ViewPanelBorder);
            viewElementMetadata.DisplayText = "ViewPanelBorder";
            navigatorItemMetadata.AddChildMetadata(viewElementMetadata);
            viewElementMetadata = new VsbElementMetadata(control.SchedulerNavigatorElement.NavigationPanelFill);
            viewElementMetadata.DisplayText = "NavigationPanelFill";
            navigatorItemMetadata.AddChildMetadata(viewElementMetadata);
            viewElementMetadata = new VsbElementMetadata(control.SchedulerNavigatorElement.NavigationPanelBorder);
            viewElementMetadata.DisplayText = "NavigationPanelBorder";
            navigatorItemMetadata.AddChildMetadata(viewElementMetadata);
            viewElementMetadata = new VsbElementMetadata(control.SchedulerNavigatorElement.TimeZonesElementLayout);
            viewElementMetadata.DisplayText = "TimeZonesLayout";
            navigatorItemMetadata.AddChildMetadata(viewElementMetadata);
            viewElementMetadata = new VsbElementMetadata(control.SchedulerNavigatorElement.TodayButtonElementLayout);
            viewElementMetadata.DisplayText = "TodayButtonLayout";
            navigatorItemMetadata.AddChildMetadata(viewElementMetadata);

            //Add special buttons info
            VsbItemMetadata itemMetadata = new VsbButtonElementMetadata(control.SchedulerNavigatorElement.DayViewButton);
            // Buttons get VsbButtonElementMetadata entries rather than plain element metadata.
            navigatorItemMetadata.AddChildMetadata(itemMetadata);

            //Add CheckBox info
            navigatorItemMetadata.AddItemInfoFromElementRecursive(control.SchedulerNavigatorElement.ShowWeekendCheckBox);

            //Add RadLabelElement info
            navigatorItemMetadata.AddItemInfoFromElementRecursive(control.SchedulerNavigatorElement.DateLabel); 

            //Add TimeZones DropDown
            navigatorItemMetadata.AddItemInfoFromElementRecursive(control.SchedulerNavigatorElement.TimeZonesDropDown);
            navigatorItemMetadata.AddItemInfoFromElementRecursive(control.SchedulerNavigatorElement.TimeZoneLabel);

            //Navigation buttons
            itemMetadata = new VsbButtonElementMetadata(control.SchedulerNavigatorElement.NavigateBackwardsButton);
            navigatorItemMetadata.AddChildMetadata(itemMetadata);
            itemMetadata = new VsbButtonElementMetadata(control.SchedulerNavigatorElement.NavigateForwardsButton);
            navigatorItemMetadata.AddChildMetadata(itemMetadata);
            itemMetadata = new VsbButtonElementMetadata(control.SchedulerNavigatorElement.DateSelectorButton);
            navigatorItemMetadata.AddChildMetadata(itemMetadata);
            itemMetadata = new VsbButtonElementMetadata(control.SchedulerNavigatorElement.NavigateTodayButton);
            navigatorItemMetadata.AddChildMetadata(itemMetadata);
        }
    }
}
