/*
 * Builds the style-builder metadata tree for a RadRangeSelector preview. CreatePreviewControl
 * makes a bare range selector. RegisterChildInfos first gives the preview control a size, a
 * position and an associated line chart, then calls the base and hangs item metadata nodes for the
 * selector's element parts under one root node. CreateDefaultRegistrations adds one
 * ElementInitInfo registration keyed by the theme effective type of the selector's element. The
 * rangeSelector field is set only by the chart setup step that RegisterChildInfos runs.
 */
using System.Drawing;
using Telerik.WinControls.Themes;
using System;
using Telerik.Charting;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbRangeSelectorMetadata : VsbGenericControlMetadata<RadRangeSelector>
    {
        private const string ViewSpecificName = "ViewSpecific";

        /// <summary>
        /// Holds the preview control cast to RadRangeSelector; it stays null until
        /// InitializeRangeSelectorAndChart runs.
        /// </summary>
        private RadRangeSelector rangeSelector;

        public VsbRangeSelectorMetadata()
            : base("RadRangeSelector")
        {
            this.AddActions();
        }

        private void InitializeRangeSelectorAndChart()
        {
            // This is a direct cast, so a preview control of any other type throws
            // InvalidCastException here.
            this.rangeSelector = (RadRangeSelector)this.PreviewControl;

            this.rangeSelector.Size = new Size(600, 200);
            this.rangeSelector.Location = new Point(150, 150);

            var cartesianChart = new RadChartView();
            cartesianChart.AreaDesign = new CartesianArea();
            cartesianChart.Name = "radChartView1";
            cartesianChart.ShowGrid = false;
            cartesianChart.Size = new System.Drawing.Size(707, 423);
            cartesianChart.Text = "radChartView1";

            // Eight categorical points with values from 150 to 600 give the chart a line that is
            // not flat.
            LineSeries quarterlyReportSeries = new LineSeries();
            quarterlyReportSeries.DataPoints.Add(new CategoricalDataPoint(500, "Jan"));
            quarterlyReportSeries.DataPoints.Add(new CategoricalDataPoint(300, "Apr"));
            quarterlyReportSeries.DataPoints.Add(new CategoricalDataPoint(400, "Jul"));
            quarterlyReportSeries.DataPoints.Add(new CategoricalDataPoint(250, "Oct"));
            quarterlyReportSeries.DataPoints.Add(new CategoricalDataPoint(150, "Dec"));
            quarterlyReportSeries.DataPoints.Add(new CategoricalDataPoint(300, "Ap"));
            quarterlyReportSeries.DataPoints.Add(new CategoricalDataPoint(600, "Ju"));
            quarterlyReportSeries.DataPoints.Add(new CategoricalDataPoint(250, "Oc"));

            cartesianChart.View.Series.Add(quarterlyReportSeries);
            // A second series is added with no data points.
            cartesianChart.View.Series.Add(new LineSeries());

            this.rangeSelector.AssociatedControl = cartesianChart;
        }

        private void AddActions()
        {
        }

        protected override RadRangeSelector CreatePreviewControl()
        {
            return new RadRangeSelector();
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            StyleGroup styleGroup = GetStyleBuilderRegistration();
            // The element's theme effective type supplies the FullName recorded in the
            // registration; the three trailing arguments are passed empty.
            Type effectiveType = this.TypedPreviewControl.RangeSelectorElement.GetThemeEffectiveType();
            styleGroup.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementInitInfo.ToString(), effectiveType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadRangeSelector control)
        {
            // This runs before the base call and before any element is read, so the chart is
            // already associated when ViewContainer.AssociatedElement is read further down.
            InitializeRangeSelectorAndChart();
            base.RegisterChildInfos(control);
         
            // The selector element's node is the root for this method's other nodes; they all hang
            // under it or its descendants.
            VsbItemMetadata rangeSelectorElementInfo = new VsbItemMetadata(control.RangeSelectorElement);
            AddChildMetadata(rangeSelectorElementInfo);

            VsbItemMetadata bodyElementInfo = new VsbItemMetadata(control.RangeSelectorElement.BodyElement);
            rangeSelectorElementInfo.AddChildMetadata(bodyElementInfo);

            // Only the first bottom-right scale is registered, and indexing [0] throws if that
            // collection is empty.
            VsbItemMetadata bottomRightScalesInfo = new VsbItemMetadata(control.RangeSelectorElement.BottomRightScales[0]);
            rangeSelectorElementInfo.AddChildMetadata(bottomRightScalesInfo);
            // The as-cast yields null when the scale's first child is not a
            // RangeSelectorChartScaleLabelElement, and that null is passed on unchecked.
            VsbItemMetadata bottomRightScalesElementInfo = new VsbItemMetadata(control.RangeSelectorElement.BottomRightScales[0].Children[0] as RangeSelectorChartScaleLabelElement);
            bottomRightScalesInfo.AddChildMetadata(bottomRightScalesElementInfo);
            
            rangeSelectorElementInfo.AddItemInfoFromElementRecursive(control.RangeSelectorElement.ScrollSelectorElement);
            
            // Left arrow, view container and right arrow are added to the body node in that order.
            bodyElementInfo.AddItemInfoFromElementRecursive(control.RangeSelectorElement.BodyElement.LeftArrow);

            VsbItemMetadata viewContainerElementInfo = new VsbItemMetadata(control.RangeSelectorElement.BodyElement.ViewContainer);
            bodyElementInfo.AddChildMetadata(viewContainerElementInfo);
            
            bodyElementInfo.AddItemInfoFromElementRecursive(control.RangeSelectorElement.BodyElement.RightArrow);

            // The as-cast gives null if the associated element is missing or is not a
            // RangeSelectorViewElement.
            VsbItemMetadata viewContainerInfo = new VsbItemMetadata(control.RangeSelectorElement.BodyElement.ViewContainer.AssociatedElement as RangeSelectorViewElement);
            viewContainerElementInfo.AddChildMetadata(viewContainerInfo);

            // The view container node ends with three children: the associated view element, the
            // tracking element subtree and the selection rectangle.
            viewContainerElementInfo.AddItemInfoFromElementRecursive(control.RangeSelectorElement.BodyElement.ViewContainer.TrackingElement);

            VsbItemMetadata selectionRectangleElementInfo = new VsbItemMetadata(control.RangeSelectorElement.BodyElement.ViewContainer.SelectionRectangle);
            viewContainerElementInfo.AddChildMetadata(selectionRectangleElementInfo);

        }
    }
}
