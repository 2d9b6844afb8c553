/*
 * Builds the style-builder metadata tree for a scheduler preview. RegisterChildInfos puts the
 * preview in day view and nests one entry for each stylable day-view part under a single scheduler
 * entry. The constructor registers two actions that switch the preview to month or timeline view.
 * Each switch handler calls CreateDefaultControlMetadataTree and then a Build method, which
 * changes ActiveViewType and appends entries for that view. The actions' init callbacks read the
 * preview's ActiveViewType, so the view on screen decides which action is enabled.
 */
using System.Collections.Generic;
using Telerik.WinControls.UI;
using Telerik.WinControls.Design;
using Telerik.WinControls.Themes.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls;
using Telerik.WinControls.Localization;

namespace VisualStyleBuilder.Design
{
    public class VsbSchedulerMetadata : VsbGenericControlMetadata<RadScheduler>
    {
        public VsbSchedulerMetadata()
            : base("RadScheduler")
        {
            // Each action pairs a switch handler with an init callback that sets whether the
            // action is enabled. The month action is disabled while the month view is active.
            this.AddActionItem("Show Month View", SwitchToMonthView, InitializeMonthViewUI);
            // This action is disabled only while the timeline view is active.
            this.AddActionItem("Show Timeline View", SwitchToTimelineView, InitializeTimelineViewUI);
        }

        protected override RadScheduler CreatePreviewControl()
        {
            return VsbSampleControlFactory.CreateScheduler();
        }

        protected override void RegisterChildInfos(RadScheduler control)
        {
            base.RegisterChildInfos(control);

            // Day view must be active before the next line runs. For any other view element the
            // `as` cast yields null, and the property access after it would throw.
            control.ActiveViewType = SchedulerViewType.Day;
            SchedulerDayViewElement dayViewElement = control.SchedulerElement.ViewElement as SchedulerDayViewElement;
            DayViewAllDayHeader allDayheader = dayViewElement.AllDayHeaderElement;
            DayViewHeader header = dayViewElement.HeaderElement;
            // The indexes used below (cells[0], headerCells[1], allDayCells[1]) assume each list
            // holds enough cells. A shorter list makes the List indexer throw
            // ArgumentOutOfRangeException.
            List<SchedulerCellElement> cells = SchedulerUIHelper.GetCells(dayViewElement.DataAreaElement.Table.Children);
            List<SchedulerCellElement> allDayCells = SchedulerUIHelper.GetCells(allDayheader.Children);
            List<SchedulerCellElement> headerCells = SchedulerUIHelper.GetCells(header.Children);

            // Every day-view entry hangs off this one entry, which is rooted at the scheduler
            // element and added to the control metadata only at the end.
            VsbItemMetadata schedulerViewMeta = new VsbItemMetadata(control.SchedulerElement);

            VsbItemMetadata headerMeta = new VsbItemMetadata(header);
            headerMeta.DisplayText = "SchedulerDayViewHeader";
            schedulerViewMeta.AddChildMetadata(headerMeta);

            VsbItemMetadata allDayheaderMeta = new VsbItemMetadata(allDayheader);
            allDayheaderMeta.DisplayText = "SchedulerAllDayViewHeader";
            schedulerViewMeta.AddChildMetadata(allDayheaderMeta);

            // A single sample element stands for each repeated kind of cell. Header and all-day
            // samples use index 1, and data cells use index 0.
            schedulerViewMeta.AddChildMetadata(new VsbItemMetadata(headerCells[1]));
            schedulerViewMeta.AddChildMetadata(new VsbItemMetadata(control.ViewElement.ForwardNavigator));

            VsbItemMetadata cellsMeta = new VsbItemMetadata(cells[0]);
            cellsMeta.DisplayText = "SchedulerCell";
            schedulerViewMeta.AddChildMetadata(cellsMeta);

            VsbItemMetadata cornerCellMeta = new VsbItemMetadata(allDayheader.GetLeftCornerCell());
            cornerCellMeta.DisplayText = "LeftCornerCells";
            schedulerViewMeta.AddChildMetadata(cornerCellMeta);

            VsbItemMetadata rightCornerCellMeta = new VsbItemMetadata(allDayheader.GetRightCornerCell());
            rightCornerCellMeta.DisplayText = "RightCornerCells";
            schedulerViewMeta.AddChildMetadata(rightCornerCellMeta);

            VsbItemMetadata allDayCellsMeta = new VsbItemMetadata(allDayCells[1]);
            allDayCellsMeta.DisplayText = "AllDayCell";
            schedulerViewMeta.AddChildMetadata(allDayCellsMeta);

            schedulerViewMeta.AddChildMetadata(new VsbElementMetadata(dayViewElement));

            schedulerViewMeta.AddChildMetadata(new VsbElementMetadata(dayViewElement.DataAreaElement.Ruler));
            schedulerViewMeta.AddChildMetadata(new VsbElementMetadata(dayViewElement.DataAreaElement.Ruler.Border));
            RadElement scrollView = dayViewElement.DataAreaElement.ScrollView;
            // Both scroll-view children are registered by position without type checks, so the
            // scroll view must have at least two children.
            schedulerViewMeta.AddChildMetadata(new VsbElementMetadata(scrollView.Children[0]));
            schedulerViewMeta.AddChildMetadata(new VsbElementMetadata(scrollView.Children[1]));

            this.AddChildMetadata(schedulerViewMeta);
        }

        private void BuildMonthViewMetadataTree(RadScheduler control)
        {
            // After this switch the month action's init callback sees Month and reports the action
            // as disabled.
            control.ActiveViewType = SchedulerViewType.Month;
            SchedulerMonthViewElement monthViewElement = control.SchedulerElement.ViewElement as SchedulerMonthViewElement;
            List<SchedulerCellElement> monthCells = monthViewElement.MonthViewAreaElement.CellElements;

            // Unlike the day view, month-view entries go straight onto the control metadata rather
            // than under one parent entry, so they sit side by side as siblings.
            VsbItemMetadata schedulerMeta = new VsbItemMetadata(monthViewElement);
            schedulerMeta.DisplayText = "SchedulerMonthViewElement";
            AddChildMetadata(schedulerMeta);

            VsbItemMetadata cellsMeta = new VsbItemMetadata(monthCells[0]);
            cellsMeta.DisplayText = "SchedulerMonthCell";
            AddChildMetadata(cellsMeta);

            // Children[1] of each header is taken as the sample header cell. If that child is not
            // a SchedulerHeaderCellElement, the `as` cast passes null to the metadata constructor.
            VsbItemMetadata verticalHeaderCellsMeta = new VsbItemMetadata(monthViewElement.VerticalHeader.Children[1] as SchedulerHeaderCellElement);
            verticalHeaderCellsMeta.DisplayText = "MonthViewHeaderCellElement";
            AddChildMetadata(verticalHeaderCellsMeta);

            VsbItemMetadata headerCellsMeta = new VsbItemMetadata(monthViewElement.Header.Children[1] as SchedulerHeaderCellElement);
            headerCellsMeta.DisplayText = "MonthViewMainHeaderCellElement";
            AddChildMetadata(headerCellsMeta);

            VsbItemMetadata headerMeta = new VsbItemMetadata(monthViewElement.Header);
            headerMeta.DisplayText = "MonthViewHeader";
            AddChildMetadata(headerMeta);            
        }

        private void BuildTimelineViewMetadataTree(RadScheduler control)
        {
            // Only the timeline view element itself is registered; its parts get no entries of
            // their own.
            control.ActiveViewType = SchedulerViewType.Timeline;
            VsbItemMetadata schedulerMeta = new VsbItemMetadata(control.SchedulerElement.ViewElement as SchedulerTimelineViewElement);
            schedulerMeta.DisplayText = "SchedulerTimelineViewElement";
            AddChildMetadata(schedulerMeta);
        }

        public void InitializeMonthViewUI(object sender, MetadataActionEventArgs args)
        {
            // The cast to RadScheduler ties this callback to metadata whose preview is a
            // scheduler. For example, with day view active the comparison is true and the action
            // is enabled.
            args.UIProperties.IsEnabled = (((RadScheduler)args.ElementMetadata.ControlMetadata.PreviewControl).ActiveViewType != SchedulerViewType.Month);
        }

        private void InitializeTimelineViewUI(object sender, MetadataActionEventArgs args)
        {
            // The action is enabled only while the preview is not already in the timeline view.
            args.UIProperties.IsEnabled = (((RadScheduler)args.ElementMetadata.ControlMetadata.PreviewControl).ActiveViewType != SchedulerViewType.Timeline);
        }

        public void SwitchToMonthView(object sender, MetadataActionEventArgs args)
        {
            // The view-specific entries are appended after CreateDefaultControlMetadataTree
            // returns, on top of whatever tree that call leaves in place.
            CreateDefaultControlMetadataTree();
            BuildMonthViewMetadataTree(TypedPreviewControl);
        }

        /// <summary>
        /// Follows the same sequence as SwitchToMonthView and leaves the preview in timeline view.
        /// </summary>
        public void SwitchToTimelineView(object sender, MetadataActionEventArgs args)
        {
            CreateDefaultControlMetadataTree();
            BuildTimelineViewMetadataTree(TypedPreviewControl);
        }
    }
}
