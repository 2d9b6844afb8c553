/*
 * Describes a RadChartView for the style builder. It builds a preview chart, offers one action
 * item per chart kind that rebuilds the preview as that kind, and records which visual elements
 * can be styled as a tree of VsbItemMetadata nodes. Each action pairs a Switch handler with an
 * Initialize handler. The Switch handler clears series and axes, fills in sample data, registers
 * that kind's element tree and stores the kind in currentView. The Initialize handler disables the
 * action while its kind is shown. The default bar chart comes from CreateBars, both when the
 * preview is created and when RegisterChildInfos finds another kind in the control.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    partial class VsbChartMetadata : VsbGenericControlMetadata<RadChartView>
    {
        private List<SalesRevenue> collection1;
        /// <summary>
        /// Twelve monthly values between 1.4 and 2.1. The line-type views bind it first, so it is
        /// the series at index 0 whose elements their registration describes.
        /// </summary>
        private List<SalesRevenue> collection2;
        /// <summary>
        /// View identifiers are only ever compared for equality with currentView, so they must stay
        /// distinct; their numeric order has no effect. BAR_VIEW has no action item and marks the
        /// default chart built by CreateBars.
        /// </summary>
        private const int AREA_VIEW = 1;
        private const int BAR_VIEW = 2;
        private const int BEZIER_VIEW = 3;
        private const int BUBBLE_VIEW = 4;
        private const int CANDLESTICK_VIEW = 5;
        private const int DONUT_VIEW = 6;
        private const int FUNNEL_VIEW = 7;
        private const int HLC_VIEW = 8;
        private const int LINE_VIEW = 9;
        private const int OHLC_VIEW = 10;
        private const int PIE_VIEW = 11;
        private const int POLAR_VIEW = 12;
        private const int RADAR_VIEW = 13;
        private const int RANGE_VIEW = 14;
        private const int RANGEBAR_VIEW = 15;
        private const int SCATTER_VIEW = 16;
        private const int STEPLINE_VIEW = 17;
        private const int WATERFALL_VIEW = 18;

        /// <summary>
        /// The kind now shown in the preview. Each Switch handler and CreateBars write it last, and
        /// the Initialize handlers read it. Starting at BAR_VIEW leaves every action item enabled,
        /// because no Initialize handler tests for that value.
        /// </summary>
        int currentView=BAR_VIEW;

        /// <summary>
        /// Registers seventeen action items, one per chart kind other than bars. Each item takes a
        /// label, a handler that rebuilds the preview, and a handler that decides whether the item
        /// is enabled.
        /// </summary>
        public VsbChartMetadata()
            : base("RadChartView")
        {
            // Runs before any action is registered because the line, step line and area handlers
            // bind series to the lists it creates.
            InitializeData();

            this.AddActionItem("Show Area Chart", this.SwitchToAreaChartView,
                this.InitializeAreaChartView);

            this.AddActionItem("Show Bezier Chart", this.SwitchToBezierChartView,
                this.InitializeBezierChartView);

            this.AddActionItem("Show Bubble Chart", this.SwitchToBubbleChartView,
                this.InitializeBubbleChartView);

            this.AddActionItem("Show Candlestick Chart", this.SwitchToCandlestickChartView,
                this.InitializeCandlestickChartView);

            this.AddActionItem("Show Donut Chart", this.SwitchToDonutChartView,
              this.InitializeDonutChartView);

            this.AddActionItem("Show Funnel Chart", this.SwitchToFunnelChartView,
              this.InitializeFunnelChartView);
            
            this.AddActionItem("Show Hlc Chart", this.SwitchToHlcChartView,
              this.InitializeHlcChartView);

            this.AddActionItem("Show Line Chart", this.SwitchToLineChartView,
             this.InitializeLineChartView);

            this.AddActionItem("Show Ohlc Chart", this.SwitchToOhlcChartView,
              this.InitializeOhlcChartView);

            this.AddActionItem("Show Pie Chart", this.SwitchToPieChartView,
             this.InitializePieChartView);

            this.AddActionItem("Show Polar Chart", this.SwitchToPolarChartView,
              this.InitializePolarChartView);

            this.AddActionItem("Show Radar Chart", this.SwitchToRadarChartView,
               this.InitializeRadarChartView);

            this.AddActionItem("Show Range Chart", this.SwitchToRangeChartView,
              this.InitializeRangeChartView);

            this.AddActionItem("Show Range Bar Chart", this.SwitchToRangeBarChartView,
              this.InitializeRangeBarChartView);

            this.AddActionItem("Show Scatter Chart", this.SwitchToScatterChartView,
             this.InitializeScatterChartView);

            this.AddActionItem("Show Stepline Chart", this.SwitchToSteplineChartView,
            this.InitializeSteplineChartView);

            this.AddActionItem("Show Waterfall Chart", this.SwitchToWaterfallChartView,
             this.InitializeWaterfallChartView);
        }

        /// <summary>
        /// Creates new lists on every call, replacing any earlier ones. Each month from Jan to Dec
        /// appears once per list, so both bound series share the same twelve categories on the
        /// categorical axis.
        /// </summary>
        private void InitializeData()
        {
            collection1 = new List<SalesRevenue>();
            collection1.Add(new SalesRevenue("Jan", 3.5));
            collection1.Add(new SalesRevenue("Feb", 2.8));
            collection1.Add(new SalesRevenue("Mar", 3.4));
            collection1.Add(new SalesRevenue("Apr", 3.2));
            collection1.Add(new SalesRevenue("May", 3.4));
            collection1.Add(new SalesRevenue("Jun", 3.7));
            collection1.Add(new SalesRevenue("Jul", 3.1));
            collection1.Add(new SalesRevenue("Aug", 2.9));
            collection1.Add(new SalesRevenue("Sep", 3.3));
            collection1.Add(new SalesRevenue("Oct", 3.1));
            collection1.Add(new SalesRevenue("Nov", 3.6));
            collection1.Add(new SalesRevenue("Dec", 3.7));

            collection2 = new List<SalesRevenue>();
            collection2.Add(new SalesRevenue("Jan", 1.5));
            collection2.Add(new SalesRevenue("Feb", 1.7));
            collection2.Add(new SalesRevenue("Mar", 1.4));
            collection2.Add(new SalesRevenue("Apr", 1.6));
            collection2.Add(new SalesRevenue("May", 1.8));
            collection2.Add(new SalesRevenue("Jun", 1.5));
            collection2.Add(new SalesRevenue("Jul", 1.5));
            collection2.Add(new SalesRevenue("Aug", 1.7));
            collection2.Add(new SalesRevenue("Sep", 2.1));
            collection2.Add(new SalesRevenue("Oct", 1.6));
            collection2.Add(new SalesRevenue("Nov", 2.0));
            collection2.Add(new SalesRevenue("Dec", 1.6));
        }

        /// <summary>
        /// Builds the chart in its default bar form with title, legend and drill navigation shown.
        /// It then puts two buttons into the drill navigator. RegisterChildInfos walks the
        /// navigator, so these buttons become styleable items in the metadata tree.
        /// </summary>
        protected override RadChartView CreatePreviewControl()
        {
            RadChartView chart = new RadChartView();

            chart.ShowTitle = true;
            chart.ShowLegend = true;
            chart.ShowDrillNavigation = true;
            // CreateBars also sets currentView to BAR_VIEW, so a fresh preview and the field
            // agree.
            CreateBars(chart);
            DrillBackButton btnSelectDrill = new DrillBackButton(1);
            btnSelectDrill.Text = "Next View";
            chart.ChartElement.DrillNavigator.Children.Add(btnSelectDrill);


            // Added after the "Next View" button, so the navigator holds the two buttons in this
            // order.
            DrillBackSingleButton btnDrillSelect = new DrillBackSingleButton();
            btnDrillSelect.Text = "Back";
            chart.ChartElement.DrillNavigator.Children.Add(btnDrillSelect);

            return chart;
        }

        /// <summary>
        /// Rebuilds the preview as a pie with four fixed slices. The new series must be in the
        /// chart before RegisterPieChildInfos reads View.Series[0] and its nested children, so
        /// registration comes after the series is added.
        /// </summary>
        private void SwitchToPieChartView(object sender, MetadataActionEventArgs metadata)
        {
            // Every Switch handler starts with this call and ends with its own Register call,
            // which adds that view's element nodes.
            CreateDefaultControlMetadataTree();
            RadChartView chart = (RadChartView)this.PreviewControl;
            // Removes series and axes left by the previous view; a cartesian view's axes would
            // otherwise remain alongside the pie.
            chart.Series.Clear();
            chart.Axes.Clear();
            PieSeries series = new PieSeries();
            // The four values sum to 104, so the slices take about 9.6%, 28.8%, 48.1% and 13.5% of
            // the circle (10/104, 30/104, 50/104, 14/104).
            PieDataPoint point1 = new PieDataPoint(10, "First");
            point1.Label = "First";
            PieDataPoint point2 = new PieDataPoint(30, "Second");
            point2.Label = "Second";
            PieDataPoint point3 = new PieDataPoint(50, "Third");
            point3.Label = "Third";
            PieDataPoint point4 = new PieDataPoint(14, "Others");
            point4.Label = "Fourth";
            series.DataPoints.Add(point1);
            series.DataPoints.Add(point2);
            series.DataPoints.Add(point3);
            series.DataPoints.Add(point4);
            // The area type is switched before the series is added, so the series joins a pie
            // area.
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Pie;
            chart.Series.Add(series);
            RegisterPieChildInfos();
            // Set last, after registration, so the Initialize handler disables the pie action only
            // once the pie has been fully built.
            currentView = PIE_VIEW;
        }

        /// <summary>
        /// Disables the pie action while the pie is shown, so choosing it cannot rebuild the same
        /// view. Every other Initialize handler follows this pattern with its own identifier.
        /// </summary>
        private void InitializePieChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == PIE_VIEW);
        }

        /// <summary>
        /// Uses the same four slices as the pie, in a DonutSeries on a pie area, and registers the
        /// pie's element tree. The two views differ only in the series class and the identifier
        /// stored.
        /// </summary>
        private void SwitchToDonutChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();
            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            DonutSeries series = new DonutSeries();
            PieDataPoint point1 = new PieDataPoint(10, "First");
            point1.Label = "First";
            PieDataPoint point2 = new PieDataPoint(30, "Second");
            point2.Label = "Second";
            PieDataPoint point3 = new PieDataPoint(50, "Third");
            point3.Label = "Third";
            PieDataPoint point4 = new PieDataPoint(14, "Others");
            point4.Label = "Fourth";
            series.DataPoints.Add(point1);
            series.DataPoints.Add(point2);
            series.DataPoints.Add(point3);
            series.DataPoints.Add(point4);
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Pie;
            chart.Series.Add(series);
            RegisterPieChildInfos();
            currentView = DONUT_VIEW;
        }

        private void InitializeDonutChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == DONUT_VIEW);
        }

        /// <summary>
        /// Builds two line series on shared axes: a categorical horizontal axis and a linear axis
        /// given AxisType.Second. Both series bind to SalesRevenue lists by the member names
        /// "Month" and "Revenue", so those strings must match SalesRevenue's property names.
        /// </summary>
        private void SwitchToLineChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();
            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            // GetArea<CartesianArea> is called only after AreaType is set to Cartesian, so it
            // reads the cartesian area just selected.
            chart.GetArea<CartesianArea>().ShowGrid = true;
            CategoricalAxis hAxis = new CategoricalAxis();
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";

            for (int i = 0; i < 2; i++)
            {
                CartesianSeries series = new LineSeries();
                series.LegendTitle = "Line " + (i + 1).ToString();
                series.HorizontalAxis = hAxis;
                series.VerticalAxis = vAxis;
                series.CategoryMember = "Month";
                series.ValueMember = "Revenue";
                series.DataSource = i == 0 ? collection2 : collection1;
                chart.Series.Add(series);
            }
            // Registration indexes two axes and the first series' nested children, so it must
            // follow the loop that adds the series.
            RegisterLineChildInfos();
            currentView = LINE_VIEW;
        }

        /// <summary>
        /// Enabled in every view except the line view itself.
        /// </summary>
        private void InitializeLineChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == LINE_VIEW);
        }

        /// <summary>
        /// Same as the line view except that each series is a SteplineSeries and STEPLINE_VIEW is
        /// stored. It reuses the line element tree.
        /// </summary>
        private void SwitchToSteplineChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();
            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            chart.GetArea<CartesianArea>().ShowGrid = true;
            CategoricalAxis hAxis = new CategoricalAxis();
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";

            for (int i = 0; i < 2; i++)
            {
                CartesianSeries series = new SteplineSeries();
                series.LegendTitle = "Line " + (i + 1).ToString();
                series.HorizontalAxis = hAxis;
                series.VerticalAxis = vAxis;
                series.CategoryMember = "Month";
                series.ValueMember = "Revenue";
                series.DataSource = i == 0 ? collection2 : collection1;
                chart.Series.Add(series);
            }
            RegisterLineChildInfos();
            currentView = STEPLINE_VIEW;
        }

        private void InitializeSteplineChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == STEPLINE_VIEW);
        }

        /// <summary>
        /// Same setup as the line view with AreaSeries, except that chart.Update() runs after the
        /// series are added and before the element tree is registered.
        /// </summary>
        private void SwitchToAreaChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();
            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            chart.GetArea<CartesianArea>().ShowGrid = true;
            CategoricalAxis hAxis = new CategoricalAxis();
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";

            for (int i = 0; i < 2; i++)
            {
                CartesianSeries series = new AreaSeries();
                series.LegendTitle = "Line " + (i + 1).ToString();
                series.HorizontalAxis = hAxis;
                series.VerticalAxis = vAxis;
                series.CategoryMember = "Month";
                series.ValueMember = "Revenue";
                series.DataSource = i == 0 ? collection2 : collection1;
                chart.Series.Add(series);
            }
            // Comes before RegisterLineChildInfos, which reads the series' child elements.
            chart.Update();

            RegisterLineChildInfos();
            currentView = AREA_VIEW;
        }

        private void InitializeAreaChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == AREA_VIEW);
        }

        /// <summary>
        /// Builds six series on two numeric axes: two ScatterSeries, two ScatterLineSeries and two
        /// ScatterAreaSeries. Each series gets ten points at x = 0, 10, …, 90. The y values are
        /// random within a band per series kind, so the kinds lie in separate horizontal bands
        /// inside the vertical range 1 to 30.
        /// </summary>
        private void SwitchToScatterChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();

            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            chart.GetArea<CartesianArea>().ShowGrid = true;
            // The horizontal axis is fixed to 0–100 with a major step of 15. All x values, from 0
            // to 90, fall inside it.
            LinearAxis hAxis = new LinearAxis();
            hAxis.LabelFitMode = Telerik.Charting.AxisLabelFitMode.MultiLine;
            hAxis.Minimum = 0;
            hAxis.Maximum = 100;
            hAxis.MajorStep = 15;
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";
            if (vAxis != null)
            {
                // The vertical range 1 to 30 holds all three bands: 1–9, 11–19 and 21–29.
                vAxis.Minimum = 1;
                vAxis.Maximum = 30;
            }

            // A new unseeded Random is created on every switch, so the y values are not repeatable
            // from one choice of this view to the next.
            Random r = new Random();
            for (int i = 0; i < 2; i++)
            {
                ScatterSeries series = new ScatterSeries();
                series.LegendTitle = "Scatter " + (i + 1).ToString();
                series.HorizontalAxis = hAxis;
                series.VerticalAxis = vAxis;
                for (int j = 0; j < 10; j++)
                {
                    // Random.Next excludes its upper bound, so r.Next(21, 30) yields 21 to 29. The
                    // scatter series occupy the top band.
                    series.DataPoints.Add(new Telerik.Charting.ScatterDataPoint(j * 10, r.Next(21,30)));
                }
                chart.Series.Add(series);
            }
            for (int i = 0; i < 2; i++)
            {
                ScatterLineSeries series = new ScatterLineSeries();
                series.LegendTitle = "Scatter Line" + (i + 1).ToString();
                series.HorizontalAxis = hAxis;
                series.VerticalAxis = vAxis;
                for (int j = 0; j < 10; j++)
                {
                    // Yields 11 to 19: the middle band, for the scatter line series.
                    series.DataPoints.Add(new Telerik.Charting.ScatterDataPoint(j * 10, r.Next(11, 20)));
                }
                chart.Series.Add(series);
            }
            for (int i = 0; i < 2; i++)
            {
                ScatterAreaSeries series = new ScatterAreaSeries();
                series.LegendTitle = "Scatter Area" + (i + 1).ToString();
                series.HorizontalAxis = hAxis;
                series.VerticalAxis = vAxis;
                for (int j = 0; j < 10; j++)
                {
                    // Yields 1 to 9: the bottom band, starting at the vertical minimum of 1, for
                    // the scatter area series.
                    series.DataPoints.Add(new Telerik.Charting.ScatterDataPoint(j * 10, r.Next(1, 10)));
                }
                chart.Series.Add(series);
            }
            RegisterScatterChildInfos();
            currentView = SCATTER_VIEW;
        }

        private void InitializeScatterChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == SCATTER_VIEW);
        }

        /// <summary>
        /// Builds two BezierSeries on the same horizontal axis as the scatter view, with a vertical
        /// range of 1 to 10. Each series has ten points at x = 0 to 90. Each point also gets two
        /// control points built from random offsets.
        /// </summary>
        private void SwitchToBezierChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();

            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            chart.GetArea<CartesianArea>().ShowGrid = true;
            LinearAxis hAxis = new LinearAxis();
            hAxis.LabelFitMode = Telerik.Charting.AxisLabelFitMode.MultiLine;
            hAxis.Minimum = 0;
            hAxis.Maximum = 100;
            hAxis.MajorStep = 15;
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";
            if (vAxis != null)
            {
                vAxis.Minimum = 1;
                vAxis.Maximum = 10;
            }

            Random r = new Random();
            for (int i = 0; i < 2; i++)
            {
                BezierSeries series = new BezierSeries();
                series.LegendTitle = "Bezier Line" + (i + 1).ToString();
                series.HorizontalAxis = hAxis;
                series.VerticalAxis = vAxis;
                for (int j = 0; j < 10; j++)
                {
                    Telerik.Charting.BezierDataPoint point = new Telerik.Charting.BezierDataPoint();
                    point.XValue = j * 10;
                    // r.Next(1, 10) gives 1 to 9, inside the vertical range.
                    point.YValue = r.Next(1, 10);
                    // Each offset comes from r.Next(-10, 10), so it ranges from −10 to 9. For a
                    // point at (30, 4), offsets of −10 and 9 give control points such as (20, −6)
                    // or (39, 13). Control points are therefore not held within the axis ranges.
                    point.ControlPoint1XValue = point.XValue + r.Next(-10, 10);
                    // YValue is nullable, so .Value reads the y just assigned on the line above.
                    point.ControlPoint1YValue = point.YValue.Value + r.Next(-10, 10);
                    point.ControlPoint2XValue = point.XValue + r.Next(-10, 10);
                    point.ControlPoint2YValue = point.YValue.Value + r.Next(-10, 10);
                    series.DataPoints.Add(point);
                }
                chart.Series.Add(series);
            }
            RegisterBezierChildInfos();
            currentView = BEZIER_VIEW;
        }

        private void InitializeBezierChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == BEZIER_VIEW);
        }

        /// <summary>
        /// Builds two BubbleSeries on the same axes as the Bezier view. Each series has ten points
        /// at x = 0 to 90. Each point has a y from 1 to 9 and a bubble value from 10 to 49.
        /// </summary>
        private void SwitchToBubbleChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();

            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            chart.GetArea<CartesianArea>().ShowGrid = true;
            LinearAxis hAxis = new LinearAxis();
            hAxis.LabelFitMode = Telerik.Charting.AxisLabelFitMode.MultiLine;
            hAxis.Minimum = 0;
            hAxis.Maximum = 100;
            hAxis.MajorStep = 15;
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";
            if (vAxis != null)
            {
                vAxis.Minimum = 1;
                vAxis.Maximum = 10;
            }

            Random r = new Random();
            for (int i = 0; i < 2; i++)
            {
                BubbleSeries series = new BubbleSeries();
                series.LegendTitle = "Bubble" + (i + 1).ToString();
                series.HorizontalAxis = hAxis;
                series.VerticalAxis = vAxis;
                // Sets AutoScaleMaxWidth to 40 on each series, the same for both.
                series.AutoScaleMaxWidth = 40;
                for (int j = 0; j < 10; j++)
                {
                    Telerik.Charting.BubbleDataPoint point = new Telerik.Charting.BubbleDataPoint();
                    point.XValue = j * 10;
                    point.YValue = r.Next(1, 10);
                    // r.Next(10, 50) yields 10 to 49. This is the third number on each bubble
                    // point, alongside its x and y.
                    point.Value = r.Next(10, 50);
                    series.DataPoints.Add(point);
                }
                chart.Series.Add(series);
            }
            RegisterBubbleChildInfos();
            currentView = BUBBLE_VIEW;
        }

        private void InitializeBubbleChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == BUBBLE_VIEW);
        }

        /// <summary>
        /// Builds a polar area with three series sharing six angles. Each series uses one constant
        /// value: 90 for the point series, 60 for the line and 30 for the area. Each series
        /// therefore places its six points on a single ring, nested from area to line to points.
        /// </summary>
        private void SwitchToPolarChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();

            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Polar;
            PolarPointSeries pointSeries = new PolarPointSeries();
            pointSeries.LegendTitle = "Point series";
            PolarLineSeries lineSeries = new PolarLineSeries();
            lineSeries.LegendTitle = "Line series";
            PolarAreaSeries areaSeries = new PolarAreaSeries();
            areaSeries.LegendTitle = "Area series";
            for (int i = 0; i < 6; i++)
            {
                // Angles step by 60, so i = 0 to 5 gives 0, 60, 120, 180, 240 and 300, covering
                // the circle without repeating 0.
                int angle = i * 60;
                int value = 30;

                Telerik.Charting.PolarDataPoint dp = new Telerik.Charting.PolarDataPoint();
                dp.Angle = angle;
                dp.Value = value * 3;
                pointSeries.DataPoints.Add(dp);

                dp = new Telerik.Charting.PolarDataPoint();
                dp.Angle = angle;
                dp.Value = value * 2;
                lineSeries.DataPoints.Add(dp);

                dp = new Telerik.Charting.PolarDataPoint();
                dp.Angle = angle;
                dp.Value = value;
                areaSeries.DataPoints.Add(dp);
            }
            // The area series is added first, so it is the series at index 0 that
            // RegisterPolarAreaChildInfos describes.
            chart.Series.Add(areaSeries);
            chart.Series.Add(lineSeries);
            chart.Series.Add(pointSeries);

            // The title is set through the point series after all three series are in the chart.
            pointSeries.PolarAxis.Title = "Title";
            chart.GetArea<PolarArea>().ShowGrid = true;
            RegisterPolarChildInfos();
            currentView = POLAR_VIEW;
        }

        private void InitializePolarChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == POLAR_VIEW);
        }

        /// <summary>
        /// Builds a polar area with four radar series over six categories. The values are the same
        /// in every category: 90 for the points, 60 for the line, and 30 for both the area and the
        /// columns.
        /// </summary>
        private void SwitchToRadarChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();

            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Polar;
            RadarPointSeries pointSeries = new RadarPointSeries();
            pointSeries.LegendTitle = "Point series";
            RadarLineSeries lineSeries = new RadarLineSeries();
            lineSeries.LegendTitle = "Line series";
            RadarAreaSeries areaSeries = new RadarAreaSeries();
            areaSeries.LegendTitle = "Area series";
            RadarColumnSeries columnSeries = new RadarColumnSeries();
            columnSeries.LegendTitle = "Column series";
            for (int i = 0; i < 6; i++)
            {
                int category = i;
                int value = 30;

                Telerik.Charting.CategoricalDataPoint dp = new Telerik.Charting.CategoricalDataPoint();
                // Categories are the integers 0 to 5, so the six categories are keyed by index,
                // not by name.
                dp.Category = category;
                dp.Value = value * 3;
                pointSeries.DataPoints.Add(dp);

                dp = new Telerik.Charting.CategoricalDataPoint();
                dp.Category = category;
                dp.Value = value * 2;
                lineSeries.DataPoints.Add(dp);

                dp = new Telerik.Charting.CategoricalDataPoint();
                dp.Category = category;
                dp.Value = value;
                areaSeries.DataPoints.Add(dp);

                dp = new Telerik.Charting.CategoricalDataPoint();
                dp.Category = category;
                dp.Value = value;
                columnSeries.DataPoints.Add(dp);
            }
            // The area series is added first and becomes index 0 for RegisterPolarAreaChildInfos,
            // as in the polar view.
            chart.Series.Add(areaSeries);
            chart.Series.Add(lineSeries);
            chart.Series.Add(pointSeries);
            chart.Series.Add(columnSeries);

            pointSeries.PolarAxis.Title = "Title";
            chart.GetArea<PolarArea>().ShowGrid = true;
            RegisterRadarChildInfos();
            currentView = RADAR_VIEW;
        }

        private void InitializeRadarChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == RADAR_VIEW);
        }

        /// <summary>
        /// Builds four HlcSeries of three points each on shared axes. Together they cover Jan to
        /// Dec on one categorical axis, so each series fills a different quarter of the twelve
        /// categories.
        /// </summary>
        private void SwitchToHlcChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();

            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            CategoricalAxis hAxis = new CategoricalAxis();
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";

            HlcSeries series = new HlcSeries();
            series.LegendTitle = "Series 1";
            series.HorizontalAxis = hAxis;
            series.VerticalAxis = vAxis;
            // The HlcDataPoint arguments are high, low, close and category. Jan has high 15, low 8
            // and close 13. In Dec, 16, 6, 6 closes at its low.
            series.DataPoints.Add(new Telerik.Charting.HlcDataPoint(15, 8, 13, "Jan"));
            series.DataPoints.Add(new Telerik.Charting.HlcDataPoint(16, 8, 10, "Feb"));
            series.DataPoints.Add(new Telerik.Charting.HlcDataPoint(15, 10, 15, "Mar"));

            HlcSeries series2 = new HlcSeries();
            series2.LegendTitle = "Series 2";
            series2.HorizontalAxis = hAxis;
            series2.VerticalAxis = vAxis;
            series2.DataPoints.Add(new Telerik.Charting.HlcDataPoint(15, 10, 10, "Apr"));
            series2.DataPoints.Add(new Telerik.Charting.HlcDataPoint(17, 7, 13, "May"));
            series2.DataPoints.Add(new Telerik.Charting.HlcDataPoint(15, 7, 11, "Jun"));

            HlcSeries series3 = new HlcSeries();
            series3.LegendTitle = "Series 3";
            series3.HorizontalAxis = hAxis;
            series3.VerticalAxis = vAxis;
            series3.DataPoints.Add(new Telerik.Charting.HlcDataPoint(19, 5, 10, "Jul"));
            series3.DataPoints.Add(new Telerik.Charting.HlcDataPoint(15, 9, 12, "Aug"));
            series3.DataPoints.Add(new Telerik.Charting.HlcDataPoint(16, 8, 16, "Sep"));

            HlcSeries series4 = new HlcSeries();
            series4.LegendTitle = "Series 4";
            series4.HorizontalAxis = hAxis;
            series4.VerticalAxis = vAxis;
            series4.DataPoints.Add(new Telerik.Charting.HlcDataPoint(16, 8, 14, "Oct"));
            series4.DataPoints.Add(new Telerik.Charting.HlcDataPoint(16, 8, 16, "Nov"));
            series4.DataPoints.Add(new Telerik.Charting.HlcDataPoint(16, 6, 6, "Dec"));

            // Set after the series are built and before they are added, so they join a cartesian
            // area with its grid shown.
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            chart.GetArea<CartesianArea>().ShowGrid = true;
            chart.Series.Add(series);
            chart.Series.Add(series2);
            chart.Series.Add(series3);
            chart.Series.Add(series4);
            // Uses the shared line tree, which reads the two axes that every series here was
            // given.
            RegisterHlcChildInfos();
            currentView = HLC_VIEW;
        }

        private void InitializeHlcChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == HLC_VIEW);
        }

        /// <summary>
        /// Same layout as the HLC view with an opening value in front. OhlcDataPoint takes open,
        /// high, low, close and category. Jan opens at 10, spans 8 to 15 and closes at 13, a rise.
        /// Feb opens at 14 and closes at 10, a fall.
        /// </summary>
        private void SwitchToOhlcChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();

            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            CategoricalAxis hAxis = new CategoricalAxis();
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";

            OhlcSeries series = new OhlcSeries();
            series.LegendTitle = "Series 1";
            series.HorizontalAxis = hAxis;
            series.VerticalAxis = vAxis;
            series.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(10, 15, 8, 13, "Jan"));
            series.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(14, 16, 8, 10, "Feb"));
            series.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(10, 15, 10, 15, "Mar"));

            OhlcSeries series2 = new OhlcSeries();
            series2.LegendTitle = "Series 2";
            series2.HorizontalAxis = hAxis;
            series2.VerticalAxis = vAxis;
            // Apr opens at its high of 15 and closes at its low of 10.
            series2.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(15, 15, 10, 10, "Apr"));
            series2.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(12, 17, 7, 13, "May"));
            series2.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(12, 15, 7, 11, "Jun"));

            OhlcSeries series3 = new OhlcSeries();
            series3.LegendTitle = "Series 3";
            series3.HorizontalAxis = hAxis;
            series3.VerticalAxis = vAxis;
            series3.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(14, 19, 5, 10, "Jul"));
            series3.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(12, 15, 9, 12, "Aug"));
            series3.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(16, 16, 8, 16, "Sep"));

            OhlcSeries series4 = new OhlcSeries();
            series4.LegendTitle = "Series 4";
            series4.HorizontalAxis = hAxis;
            series4.VerticalAxis = vAxis;
            series4.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(16, 16, 8, 14, "Oct"));
            series4.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(14, 16, 8, 16, "Nov"));
            series4.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(8, 16, 6, 6, "Dec"));

            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            chart.GetArea<CartesianArea>().ShowGrid = true;
            chart.Series.Add(series);
            chart.Series.Add(series2);
            chart.Series.Add(series3);
            chart.Series.Add(series4);
            RegisterOhlcChildInfos();
            currentView = OHLC_VIEW;
        }

        private void InitializeOhlcChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == OHLC_VIEW);
        }

        /// <summary>
        /// Uses the OHLC view's four series and data unchanged, drawn as CandlestickSeries, and
        /// registers the same shared line tree.
        /// </summary>
        private void SwitchToCandlestickChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();

            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            CategoricalAxis hAxis = new CategoricalAxis();
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";

            CandlestickSeries series = new CandlestickSeries();
            series.HorizontalAxis = hAxis;
            series.VerticalAxis = vAxis;
            series.LegendTitle = "Series 1";
            series.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(10, 15, 8, 13, "Jan"));
            series.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(14, 16, 8, 10, "Feb"));
            series.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(10, 15, 10, 15, "Mar"));

            CandlestickSeries series2 = new CandlestickSeries();
            series2.HorizontalAxis = hAxis;
            series2.VerticalAxis = vAxis;
            series2.LegendTitle = "Series 2";
            series2.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(15, 15, 10, 10, "Apr"));
            series2.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(12, 17, 7, 13, "May"));
            series2.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(12, 15, 7, 11, "Jun"));

            CandlestickSeries series3 = new CandlestickSeries();
            series3.HorizontalAxis = hAxis;
            series3.VerticalAxis = vAxis;
            series3.LegendTitle = "Series 3";
            series3.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(14, 19, 5, 10, "Jul"));
            series3.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(12, 15, 9, 12, "Aug"));
            series3.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(16, 16, 8, 16, "Sep"));

            CandlestickSeries series4 = new CandlestickSeries();
            series4.HorizontalAxis = hAxis;
            series4.VerticalAxis = vAxis;
            series4.LegendTitle = "Series 4";
            series4.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(16, 16, 8, 14, "Oct"));
            series4.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(14, 16, 8, 16, "Nov"));
            series4.DataPoints.Add(new Telerik.Charting.OhlcDataPoint(8, 16, 6, 6, "Dec"));

            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            chart.GetArea<CartesianArea>().ShowGrid = true;
            chart.Series.Add(series);
            chart.Series.Add(series2);
            chart.Series.Add(series3);
            chart.Series.Add(series4);
            RegisterCandlestickChildInfos();
            currentView = CANDLESTICK_VIEW;
        }

        private void InitializeCandlestickChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == CANDLESTICK_VIEW);
        }

        /// <summary>
        /// Builds four RangeSeries of three months each on shared axes. RangeDataPoint takes high,
        /// low and category.
        /// </summary>
        private void SwitchToRangeChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();

            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            CategoricalAxis hAxis = new CategoricalAxis();
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";

            RangeSeries series = new RangeSeries();
            series.LegendTitle = "Series 1";
            series.HorizontalAxis = hAxis;
            series.VerticalAxis = vAxis;
            // Jan spans from 8 up to 15. Jul has the widest span, 5 to 19.
            series.DataPoints.Add(new Telerik.Charting.RangeDataPoint(15, 8, "Jan"));
            series.DataPoints.Add(new Telerik.Charting.RangeDataPoint(16, 8, "Feb"));
            series.DataPoints.Add(new Telerik.Charting.RangeDataPoint(15, 10, "Mar"));

            RangeSeries series2 = new RangeSeries();
            series2.LegendTitle = "Series 2";
            series2.HorizontalAxis = hAxis;
            series2.VerticalAxis = vAxis;
            series2.DataPoints.Add(new Telerik.Charting.RangeDataPoint(15, 10, "Apr"));
            series2.DataPoints.Add(new Telerik.Charting.RangeDataPoint(17, 7, "May"));
            series2.DataPoints.Add(new Telerik.Charting.RangeDataPoint(15, 7, "Jun"));

            RangeSeries series3 = new RangeSeries();
            series3.LegendTitle = "Series 3";
            series3.HorizontalAxis = hAxis;
            series3.VerticalAxis = vAxis;
            series3.DataPoints.Add(new Telerik.Charting.RangeDataPoint(19, 5, "Jul"));
            series3.DataPoints.Add(new Telerik.Charting.RangeDataPoint(15, 9, "Aug"));
            series3.DataPoints.Add(new Telerik.Charting.RangeDataPoint(16, 8, "Sep"));

            RangeSeries series4 = new RangeSeries();
            series4.LegendTitle = "Series 4";
            series4.HorizontalAxis = hAxis;
            series4.VerticalAxis = vAxis;
            series4.DataPoints.Add(new Telerik.Charting.RangeDataPoint(16, 8, "Oct"));
            series4.DataPoints.Add(new Telerik.Charting.RangeDataPoint(16, 8, "Nov"));
            series4.DataPoints.Add(new Telerik.Charting.RangeDataPoint(16, 6, "Dec"));

            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            chart.GetArea<CartesianArea>().ShowGrid = true;
            chart.Series.Add(series);
            chart.Series.Add(series2);
            chart.Series.Add(series3);
            chart.Series.Add(series4);
            RegisterRangeChildInfos();
            currentView = RANGE_VIEW;
        }

        private void InitializeRangeChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == RANGE_VIEW);
        }

        /// <summary>
        /// Uses the range view's data unchanged, drawn as RangeBarSeries under RANGEBAR_VIEW.
        /// </summary>
        private void SwitchToRangeBarChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();

            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            CategoricalAxis hAxis = new CategoricalAxis();
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";

            RangeBarSeries series = new RangeBarSeries();
            series.LegendTitle = "Series 1";
            series.HorizontalAxis = hAxis;
            series.VerticalAxis = vAxis;
            series.DataPoints.Add(new Telerik.Charting.RangeDataPoint(15, 8, "Jan"));
            series.DataPoints.Add(new Telerik.Charting.RangeDataPoint(16, 8, "Feb"));
            series.DataPoints.Add(new Telerik.Charting.RangeDataPoint(15, 10, "Mar"));

            RangeBarSeries series2 = new RangeBarSeries();
            series2.LegendTitle = "Series 2";
            series2.HorizontalAxis = hAxis;
            series2.VerticalAxis = vAxis;
            series2.DataPoints.Add(new Telerik.Charting.RangeDataPoint(15, 10, "Apr"));
            series2.DataPoints.Add(new Telerik.Charting.RangeDataPoint(17, 7, "May"));
            series2.DataPoints.Add(new Telerik.Charting.RangeDataPoint(15, 7, "Jun"));

            RangeBarSeries series3 = new RangeBarSeries();
            series3.LegendTitle = "Series 3";
            series3.HorizontalAxis = hAxis;
            series3.VerticalAxis = vAxis;
            series3.DataPoints.Add(new Telerik.Charting.RangeDataPoint(19, 5, "Jul"));
            series3.DataPoints.Add(new Telerik.Charting.RangeDataPoint(15, 9, "Aug"));
            series3.DataPoints.Add(new Telerik.Charting.RangeDataPoint(16, 8, "Sep"));

            RangeBarSeries series4 = new RangeBarSeries();
            series4.LegendTitle = "Series 4";
            series4.HorizontalAxis = hAxis;
            series4.VerticalAxis = vAxis;
            series4.DataPoints.Add(new Telerik.Charting.RangeDataPoint(16, 8, "Oct"));
            series4.DataPoints.Add(new Telerik.Charting.RangeDataPoint(16, 8, "Nov"));
            series4.DataPoints.Add(new Telerik.Charting.RangeDataPoint(16, 6, "Dec"));

            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            chart.GetArea<CartesianArea>().ShowGrid = true;
            chart.Series.Add(series);
            chart.Series.Add(series2);
            chart.Series.Add(series3);
            chart.Series.Add(series4);
            RegisterRangeBarChildInfos();
            currentView = RANGEBAR_VIEW;
        }

        private void InitializeRangeBarChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == RANGEBAR_VIEW);
        }

        /// <summary>
        /// Builds a single FunnelSeries on a funnel area with four points of 1000, 500, 100 and 50.
        /// Each stage is smaller than the one before: 1000 to 500 halves, 500 to 100 divides by
        /// five, and 100 to 50 halves again.
        /// </summary>
        private void SwitchToFunnelChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();
            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            // Removes axes left over from a cartesian view.
            chart.Axes.Clear();
            FunnelSeries series = new FunnelSeries();
            Telerik.Charting.FunnelDataPoint point1 = new Telerik.Charting.FunnelDataPoint(1000, "First");
            point1.Label = "First";
            Telerik.Charting.FunnelDataPoint point2 = new Telerik.Charting.FunnelDataPoint(500, "Second");
            point2.Label = "Second";
            Telerik.Charting.FunnelDataPoint point3 = new Telerik.Charting.FunnelDataPoint(100, "Third");
            point3.Label = "Third";
            Telerik.Charting.FunnelDataPoint point4 = new Telerik.Charting.FunnelDataPoint(50, "Final");
            point4.Label = "Final";
            series.DataPoints.Add(point1);
            series.DataPoints.Add(point2);
            series.DataPoints.Add(point3);
            series.DataPoints.Add(point4);
            // The area type is switched before the series is added, as in the pie view.
            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Funnel;
            chart.Series.Add(series);
            RegisterFunnelChildInfos();
            currentView = FUNNEL_VIEW;
        }

        private void InitializeFunnelChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == FUNNEL_VIEW);
        }

        /// <summary>
        /// Builds one WaterfallSeries with five points on a categorical and a linear axis.
        /// Registration uses the shared line tree.
        /// </summary>
        private void SwitchToWaterfallChartView(object sender, MetadataActionEventArgs metadata)
        {
            CreateDefaultControlMetadataTree();

            RadChartView chart = (RadChartView)this.PreviewControl;
            chart.Series.Clear();
            chart.Axes.Clear();
            CategoricalAxis hAxis = new CategoricalAxis();
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";

            WaterfallSeries series = new WaterfallSeries();
            series.LegendTitle = "Series 1";
            series.HorizontalAxis = hAxis;
            series.VerticalAxis = vAxis;
            // The three plain points carry 40, 17 and −12, so their running sum is 40, then 57,
            // then 45.
            series.DataPoints.Add(new Telerik.Charting.WaterfallDataPoint(40, false, false, "Start"));
            series.DataPoints.Add(new Telerik.Charting.WaterfallDataPoint(17, false, false, "Raising"));
            series.DataPoints.Add(new Telerik.Charting.WaterfallDataPoint(-12, false, false, "Falling"));
            // The last two points pass a value of 0 and each switches on one of the two boolean
            // flags. They are the points named Summary and Total.
            series.DataPoints.Add(new Telerik.Charting.WaterfallDataPoint(0, true, false, "Summary"));
            series.DataPoints.Add(new Telerik.Charting.WaterfallDataPoint(0, false, true, "Total"));

            chart.AreaType = Telerik.WinControls.UI.ChartAreaType.Cartesian;
            chart.GetArea<CartesianArea>().ShowGrid = true;
            chart.Series.Add(series);
            RegisterWaterfallChildInfos();
            currentView = WATERFALL_VIEW;
        }

        private void InitializeWaterfallChartView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(currentView == WATERFALL_VIEW);
        }

        /// <summary>
        /// After the base registrations, adds one ElementTypeDefault registration keyed by the full
        /// name of the chart element's theme-effective type, with the three remaining strings
        /// empty.
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup theme = this.GetStyleBuilderRegistration();
            // Reads TypedPreviewControl, so the preview chart must already exist when this runs.
            Type type = this.TypedPreviewControl.ChartElement.GetThemeEffectiveType();
            theme.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementTypeDefault.ToString(),
                type.FullName, string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// Adds three BarSeries, Firefox, Chrome and IE, over the categories 2010, 2011 and 2012,
        /// sharing one categorical and one linear axis. It adds to whatever the control already
        /// holds. CreatePreviewControl passes a new chart, and RegisterChildInfos clears the chart
        /// first.
        /// </summary>
        private void CreateBars(RadChartView control)
        {
            CategoricalAxis hAxis = new CategoricalAxis();
            hAxis.Title = "Title";
            LinearAxis vAxis = new LinearAxis();
            vAxis.AxisType = Telerik.Charting.AxisType.Second;
            vAxis.Title = "Title";

            BarSeries series = new BarSeries("Firefox");
            series.HorizontalAxis = hAxis;
            series.VerticalAxis = vAxis;
            series.LegendTitle = "Firefox";
            // Values are fractions. The three series per year sum to 0.94 in 2010, 0.925 in 2011
            // and 0.924 in 2012.
            series.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint(0.43, "2010"));
            series.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint(0.377, "2011"));
            series.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint(0.358, "2012"));
            control.Series.Add(series);

            BarSeries series1 = new BarSeries("Chrome");
            series1.HorizontalAxis = hAxis;
            series1.VerticalAxis = vAxis;
            series1.LegendTitle = "Chrome";
            series1.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint(0.22, "2010"));
            series1.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint(0.346, "2011"));
            series1.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint(0.383, "2012"));
            control.Series.Add(series1);

            BarSeries series2 = new BarSeries("IE");
            series2.HorizontalAxis = hAxis;
            series2.VerticalAxis = vAxis;
            series2.LegendTitle = "IE";
            series2.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint(0.29, "2010"));
            series2.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint(0.202, "2011"));
            series2.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint(0.183, "2012"));
            control.Series.Add(series2);

            // Resetting currentView here re-enables every action item whenever the bar chart is
            // rebuilt, including by RegisterChildInfos.
            currentView = BAR_VIEW;
        }

        /// <summary>
        /// Describes the bar chart's elements as a metadata tree rooted at the chart element. The
        /// walk indexes two axes and the first series' nested children. For that reason it first
        /// restores the bar chart whenever the area is not cartesian or the first series is not a
        /// BarSeries.
        /// </summary>
        protected override void RegisterChildInfos(RadChartView control)
        {
            base.RegisterChildInfos(control);

            // After the line view the area is Cartesian but Series[0] is a LineSeries, so the
            // chart is rebuilt. After the pie view the area type alone triggers the rebuild. A
            // cartesian chart with no series passes this check unchanged.
            if (control.AreaType != ChartAreaType.Cartesian ||
                (control.Series.Count > 0 && 
                !(control.Series[0] is BarSeries)))
            {
                // The area type is set before CreateBars adds its series, so the bars join a
                // cartesian area.
                control.AreaType = ChartAreaType.Cartesian;
                control.Series.Clear();
                control.Axes.Clear();
                CreateBars(control);
            }
            control.GetArea<CartesianArea>().ShowGrid = true;

            // Records the theme class name from the chart's component tree handler in
            // StyleRelatedTreeHandlerType.
            StyleRelatedTreeHandlerType = control.ChartElement.ElementTree.ComponentTreeHandler.ThemeClassName;

            // The chart element node has the view, title, legend and drill navigator under it. The
            // legend node holds its title and one legend item. The view node holds both axes, each
            // with its title and first child, the area with its grid, and the first series with
            // two levels of first children.
            VsbItemMetadata mainInfo = new VsbItemMetadata(control.ChartElement);
            this.AddChildMetadata(mainInfo);

            VsbItemMetadata viewInfo = new VsbItemMetadata(control.View);
            mainInfo.AddChildMetadata(viewInfo);

            VsbItemMetadata titleElementInfo = new VsbItemMetadata(control.ChartElement.TitleElement);
            mainInfo.AddChildMetadata(titleElementInfo);

            VsbItemMetadata legendElementInfo = new VsbItemMetadata(control.ChartElement.LegendElement);
            mainInfo.AddChildMetadata(legendElementInfo);

            VsbItemMetadata legendTitleElementInfo = new VsbItemMetadata(control.ChartElement.LegendElement.TitleElement);
            legendElementInfo.AddChildMetadata(legendTitleElementInfo);

            // Takes the legend stack's child at index 1, so the stack needs at least two children.
            // The as cast yields null if that child is not a LegendItemElement.
            VsbItemMetadata legendItemElementInfo = new VsbItemMetadata(control.ChartElement.LegendElement.StackElement.Children[1] as LegendItemElement);
            legendElementInfo.AddChildMetadata(legendItemElementInfo);

            // Here the axis nodes hang under the view node. RegisterLineChildInfos places them
            // under the area node instead.
            VsbItemMetadata firstAxisInfo = new VsbItemMetadata(control.View.Axes[0]);
            viewInfo.AddChildMetadata(firstAxisInfo);
            VsbItemMetadata firstAxisTitleInfo = new VsbItemMetadata(control.View.Axes[0].TitleElement);
            firstAxisInfo.AddChildMetadata(firstAxisTitleInfo);
            VsbItemMetadata firstAxisChildInfo = new VsbItemMetadata(control.View.Axes[0].Children[0]);
            firstAxisInfo.AddChildMetadata(firstAxisChildInfo);

            VsbItemMetadata secondAxisInfo = new VsbItemMetadata(control.View.Axes[1]);
            viewInfo.AddChildMetadata(secondAxisInfo);
            VsbItemMetadata secondAxisTitleInfo = new VsbItemMetadata(control.View.Axes[1].TitleElement);
            secondAxisInfo.AddChildMetadata(secondAxisTitleInfo);
            VsbItemMetadata secondAxisChildInfo = new VsbItemMetadata(control.View.Axes[1].Children[0]);
            secondAxisInfo.AddChildMetadata(secondAxisChildInfo);

            VsbItemMetadata areaInfo = new VsbItemMetadata(control.View.Area);
            viewInfo.AddChildMetadata(areaInfo);
            VsbItemMetadata areaPlotInfo = new VsbItemMetadata(control.View.Area.Grid);
            areaInfo.AddChildMetadata(areaPlotInfo);

            // Series[0] is the Firefox series after CreateBars, since it is added first.
            VsbItemMetadata seriesInfo = new VsbItemMetadata(control.View.Series[0]);
            viewInfo.AddChildMetadata(seriesInfo);
            VsbItemMetadata seriesItemInfo = new VsbItemMetadata(control.View.Series[0].Children[0]);
            seriesInfo.AddChildMetadata(seriesItemInfo);
            VsbItemMetadata seriesItemChildInfo = new VsbItemMetadata(control.View.Series[0].Children[0].Children[0]);
            seriesItemInfo.AddChildMetadata(seriesItemChildInfo);

            // The navigator holds the two buttons added in CreatePreviewControl. Its node is built
            // by AddItemInfoFromElementRecursive on mainInfo and then attached with
            // AddChildMetadata.
            VsbItemMetadata drillNavigatorInfo = mainInfo.AddItemInfoFromElementRecursive(control.ChartElement.DrillNavigator);
            mainInfo.AddChildMetadata(drillNavigatorInfo);

        }

        /// <summary>
        /// Tree for the pie and donut views. The chart element node holds the view, and the view
        /// holds the area and the first series, followed by two levels of that series' first
        /// children. There are no axis nodes; both views clear the axes.
        /// </summary>
        protected virtual void RegisterPieChildInfos()
        {
            RadChartView chart = this.TypedPreviewControl;

            VsbItemMetadata mainInfo = new VsbItemMetadata(chart.ChartElement);
            this.AddChildMetadata(mainInfo);

            VsbItemMetadata viewInfo = new VsbItemMetadata(chart.View);
            mainInfo.AddChildMetadata(viewInfo);

            VsbItemMetadata areaInfo = new VsbItemMetadata(chart.View.Area);
            viewInfo.AddChildMetadata(areaInfo);

            // The series node is taken through View.Area.Series but attached to the view node, not
            // the area node. Its children are then read through View.Series.
            VsbItemMetadata seriesInfo = new VsbItemMetadata(chart.View.Area.Series[0]);
            viewInfo.AddChildMetadata(seriesInfo);

            VsbItemMetadata seriesChildInfo = new VsbItemMetadata(chart.View.Series[0].Children[0]);
            seriesInfo.AddChildMetadata(seriesChildInfo);

            VsbItemMetadata seriesChildInfo1 = new VsbItemMetadata(chart.View.Series[0].Children[0].Children[0]);
            seriesChildInfo.AddChildMetadata(seriesChildInfo1);
        }

        /// <summary>
        /// Tree for every cartesian view other than bars. The area node holds the grid and both
        /// axes, each axis with its title and first child. The first series and two levels of its
        /// first children hang off the view node. The tree needs two axes and a series with nested
        /// children, which each caller sets up before calling.
        /// </summary>
        protected virtual void RegisterLineChildInfos()
        {
            RadChartView chart = this.TypedPreviewControl;

            VsbItemMetadata mainInfo = new VsbItemMetadata(chart.ChartElement);
            this.AddChildMetadata(mainInfo);

            VsbItemMetadata viewInfo = new VsbItemMetadata(chart.View);
            mainInfo.AddChildMetadata(viewInfo);

            VsbItemMetadata areaInfo = new VsbItemMetadata(chart.View.Area);
            viewInfo.AddChildMetadata(areaInfo);

            VsbItemMetadata areaPlotInfo = new VsbItemMetadata(chart.View.Area.Grid);
            areaInfo.AddChildMetadata(areaPlotInfo);

            // The axis nodes come from chart.Axes, while their title and child nodes come from
            // chart.View.Axes at the same index.
            VsbItemMetadata firstAxisInfo = new VsbItemMetadata(chart.Axes[0]);
            areaInfo.AddChildMetadata(firstAxisInfo);
            VsbItemMetadata firstAxisTitleInfo = new VsbItemMetadata(chart.View.Axes[0].TitleElement);
            firstAxisInfo.AddChildMetadata(firstAxisTitleInfo);
            VsbItemMetadata firstAxisChildInfo = new VsbItemMetadata(chart.View.Axes[0].Children[0]);
            firstAxisInfo.AddChildMetadata(firstAxisChildInfo);

            VsbItemMetadata secondAxisInfo = new VsbItemMetadata(chart.Axes[1]);
            areaInfo.AddChildMetadata(secondAxisInfo);
            VsbItemMetadata secondAxisTitleInfo = new VsbItemMetadata(chart.View.Axes[1].TitleElement);
            secondAxisInfo.AddChildMetadata(secondAxisTitleInfo);
            VsbItemMetadata secondAxisChildInfo = new VsbItemMetadata(chart.View.Axes[1].Children[0]);
            secondAxisInfo.AddChildMetadata(secondAxisChildInfo);

            VsbItemMetadata seriesInfo = new VsbItemMetadata(chart.View.Series[0]);
            viewInfo.AddChildMetadata(seriesInfo);

            VsbItemMetadata seriesChildInfo = new VsbItemMetadata(chart.View.Series[0].Children[0]);
            seriesInfo.AddChildMetadata(seriesChildInfo);

            VsbItemMetadata seriesChildInfo1 = new VsbItemMetadata(chart.View.Series[0].Children[0].Children[0]);
            seriesChildInfo.AddChildMetadata(seriesChildInfo1);
        }

        /// <summary>
        /// Same shape as the pie tree: view, area, and the first series with two levels of first
        /// children, with no axis nodes.
        /// </summary>
        protected virtual void RegisterFunnelChildInfos()
        {
            RadChartView chart = this.TypedPreviewControl;

            VsbItemMetadata mainInfo = new VsbItemMetadata(chart.ChartElement);
            this.AddChildMetadata(mainInfo);

            VsbItemMetadata viewInfo = new VsbItemMetadata(chart.View);
            mainInfo.AddChildMetadata(viewInfo);

            VsbItemMetadata areaInfo = new VsbItemMetadata(chart.View.Area);
            viewInfo.AddChildMetadata(areaInfo);

            VsbItemMetadata seriesInfo = new VsbItemMetadata(chart.View.Area.Series[0]);
            viewInfo.AddChildMetadata(seriesInfo);

            VsbItemMetadata seriesChildInfo = new VsbItemMetadata(chart.View.Series[0].Children[0]);
            seriesInfo.AddChildMetadata(seriesChildInfo);

            VsbItemMetadata seriesChildInfo1 = new VsbItemMetadata(chart.View.Series[0].Children[0].Children[0]);
            seriesChildInfo.AddChildMetadata(seriesChildInfo1);
        }
        /// <summary>
        /// The scatter, bezier, bubble, financial, range and waterfall views lay out their elements
        /// as the line view does: two axes in a cartesian area and a first series with points.
        /// </summary>
        protected virtual void RegisterScatterChildInfos()
        {
            this.RegisterLineChildInfos();
        }

        /// <summary>
        /// Virtual, like the other per-view Register methods, so a subclass can give this one view
        /// its own tree. By default it uses the line tree.
        /// </summary>
        protected virtual void RegisterBezierChildInfos()
        {
            this.RegisterLineChildInfos();
        }

        protected virtual void RegisterBubbleChildInfos()
        {
            this.RegisterLineChildInfos();
        }

        protected virtual void RegisterHlcChildInfos()
        {
            this.RegisterLineChildInfos();
        }

        protected virtual void RegisterOhlcChildInfos()
        {
            this.RegisterLineChildInfos();
        }

        protected virtual void RegisterCandlestickChildInfos()
        {
            this.RegisterLineChildInfos();
        }

        protected virtual void RegisterRangeChildInfos()
        {
            this.RegisterLineChildInfos();
        }

        protected virtual void RegisterRangeBarChildInfos()
        {
            this.RegisterLineChildInfos();
        }

        protected virtual void RegisterWaterfallChildInfos()
        {
            this.RegisterLineChildInfos();
        }

        /// <summary>
        /// Polar and radar views both use RegisterPolarAreaChildInfos, which loops over the axes
        /// present instead of indexing exactly two.
        /// </summary>
        protected virtual void RegisterPolarChildInfos()
        {
            this.RegisterPolarAreaChildInfos();
        }

        protected virtual void RegisterRadarChildInfos()
        {
            this.RegisterPolarAreaChildInfos();
        }

        /// <summary>
        /// The polar and radar views: the polar area with its grid, each axis the area made (with
        /// its title and first child) and the first series with its first point.
        /// </summary>
        private void RegisterPolarAreaChildInfos()
        {
            RadChartView chart = this.TypedPreviewControl;

            VsbItemMetadata mainInfo = new VsbItemMetadata(chart.ChartElement);
            this.AddChildMetadata(mainInfo);

            VsbItemMetadata viewInfo = new VsbItemMetadata(chart.View);
            mainInfo.AddChildMetadata(viewInfo);

            VsbItemMetadata areaInfo = new VsbItemMetadata(chart.View.Area);
            viewInfo.AddChildMetadata(areaInfo);

            VsbItemMetadata areaPlotInfo = new VsbItemMetadata(chart.View.Area.Grid);
            areaInfo.AddChildMetadata(areaPlotInfo);

            // An axis with no children gets only its title node. Any number of axes is handled,
            // including none.
            foreach (Axis axis in chart.View.Axes)
            {
                VsbItemMetadata axisInfo = new VsbItemMetadata(axis);
                areaInfo.AddChildMetadata(axisInfo);
                axisInfo.AddChildMetadata(new VsbItemMetadata(axis.TitleElement));
                if (axis.Children.Count > 0)
                {
                    axisInfo.AddChildMetadata(new VsbItemMetadata(axis.Children[0]));
                }
            }

            // In both the polar and radar views this is the area series, the first one each Switch
            // handler adds.
            VsbItemMetadata seriesInfo = new VsbItemMetadata(chart.View.Series[0]);
            viewInfo.AddChildMetadata(seriesInfo);

            VsbItemMetadata seriesChildInfo = new VsbItemMetadata(chart.View.Series[0].Children[0]);
            seriesInfo.AddChildMetadata(seriesChildInfo);

            VsbItemMetadata seriesChildInfo1 = new VsbItemMetadata(chart.View.Series[0].Children[0].Children[0]);
            seriesChildInfo.AddChildMetadata(seriesChildInfo1);
        }

        /// <summary>
        /// Represents an item from the collection
        /// </summary>
        /// <remarks>
        /// This class defines the months and the revenue for each month from the chart data collection
        /// </remarks>
        private class SalesRevenue
        {
            private string month;
            private double revenue;

            /// <summary>
            /// Both values are fixed at construction and exposed through getters only, so the bound
            /// series read them but never change them.
            /// </summary>
            public SalesRevenue(string month, double revenue)
            {
                this.month = month;
                this.revenue = revenue;
            }
            // Gets the month
            public string Month
            {
                // The line-type views find this property through the member name "Month", so
                // renaming it breaks their binding.
                get
                {
                    return month;
                }
            }
            // Gets the revenue for a month
            public double Revenue
            {
                // The line-type views read this property through the member name "Revenue" as the
                // plotted value.
                get
                {
                    return revenue;
                }
            }
        }
    }
}
