// Stand-in for the chart view of Telerik.WinControls.UI: series hold data points (each shown by a
// point element with a label), axes with titles, areas by chart type, a legend listing the series,
// and bound series that read their points from a data source.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Telerik.Charting;

namespace Telerik.WinControls.UI
{
    public partial class RadChartView : RadControl
    {
        public RadChartView()
        {
            this.ChartElement = this.AddPart(new RadChartElement());
        }

        public RadChartElement ChartElement { get; }

        public ChartView View => this.ChartElement.View;

        public ChartSeriesCollection Series => this.View.Series;

        public ChartAxisCollection Axes => this.View.Axes;

        /// <summary>Setting it gives the view a new, empty area of that type.</summary>
        public ChartAreaType AreaType
        {
            get { return this.View.AreaType; }
            set { this.View.AreaType = value; }
        }

        public ChartArea AreaDesign
        {
            get { return this.View.Area; }
            set { this.View.Area = value; }
        }

        public bool ShowGrid
        {
            get { return (this.View.Area as CartesianArea)?.ShowGrid ?? false; }
            set
            {
                if (this.View.Area is CartesianArea area)
                {
                    area.ShowGrid = value;
                }
            }
        }

        public bool ShowLegend
        {
            get { return this.ChartElement.LegendElement.Visibility == ElementVisibility.Visible; }
            set { this.ChartElement.LegendElement.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }

        public bool ShowTitle
        {
            get { return this.ChartElement.TitleElement.Visibility == ElementVisibility.Visible; }
            set { this.ChartElement.TitleElement.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }

        public bool ShowDrillNavigation
        {
            get { return this.ChartElement.DrillNavigator.Visibility == ElementVisibility.Visible; }
            set { this.ChartElement.DrillNavigator.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }

        public T GetArea<T>() where T : ChartArea => this.View.Area as T;

        /// <summary>Reads the bound series' points again.</summary>
        public void Update()
        {
            foreach (ChartSeries series in this.Series)
            {
                (series as CartesianSeries)?.Rebind();
            }
        }
    }

    /// <summary>The chart's main element: title, legend, drill navigator and the view.</summary>
    public partial class RadChartElement : LightVisualElement
    {
        public RadChartElement()
        {
            this.TitleElement = this.AddPart(new LightVisualElement());
            this.DrillNavigator = this.AddPart(new LightVisualElement { Visibility = ElementVisibility.Collapsed });
            this.View = this.AddPart(new ChartView(this));
            this.LegendElement = this.AddPart(new ChartLegendElement());
        }

        public LightVisualElement TitleElement { get; }

        public LightVisualElement DrillNavigator { get; }

        public ChartView View { get; }

        public ChartLegendElement LegendElement { get; }
    }

    /// <summary>The legend: a title and one item per series, after a header item.</summary>
    public partial class ChartLegendElement : LightVisualElement
    {
        public ChartLegendElement()
        {
            this.TitleElement = this.AddPart(new LightVisualElement());
            this.StackElement = this.AddPart(new LightVisualElement());
            this.StackElement.Children.Add(new LightVisualElement());
        }

        public LightVisualElement TitleElement { get; }

        public LightVisualElement StackElement { get; }

        internal void Refresh(ChartSeriesCollection series)
        {
            while (this.StackElement.Children.Count > 1)
            {
                this.StackElement.Children.RemoveAt(1);
            }

            foreach (ChartSeries s in series)
            {
                this.StackElement.Children.Add(new LegendItemElement { Text = s.LegendTitle });
            }
        }
    }

    /// <summary>The plotting part of the chart: its area, axes and series.</summary>
    public partial class ChartView : LightVisualElement
    {
        private readonly RadChartElement owner;
        private ChartArea area;
        private ChartAreaType areaType;

        public ChartView(RadChartElement owner)
        {
            this.owner = owner;
            this.Axes = new ChartAxisCollection(this);
            this.Series = new ChartSeriesCollection(this);
            this.Area = new CartesianArea();
        }

        public ChartAxisCollection Axes { get; }

        public ChartSeriesCollection Series { get; }

        public ChartArea Area
        {
            get { return this.area; }
            set
            {
                if (this.area != null)
                {
                    this.Children.Remove(this.area);
                }

                this.area = value;
                this.areaType = value is PieArea ? ChartAreaType.Pie : value is PolarArea ? ChartAreaType.Polar : value is FunnelArea ? ChartAreaType.Funnel : ChartAreaType.Cartesian;
                this.Children.Insert(0, value);
                value.View = this;
            }
        }

        public ChartAreaType AreaType
        {
            get { return this.areaType; }
            set
            {
                this.Area = value == ChartAreaType.Pie ? new PieArea() : value == ChartAreaType.Polar ? new PolarArea() : value == ChartAreaType.Funnel ? (ChartArea)new FunnelArea() : new CartesianArea();
            }
        }

        /// <summary>A cartesian series without axes gets the view's first horizontal and vertical axes (made if missing).</summary>
        internal void OnSeriesAdded(ChartSeries series)
        {
            if (series is CartesianSeries cartesian && this.areaType == ChartAreaType.Cartesian)
            {
                cartesian.HorizontalAxis = cartesian.HorizontalAxis ?? this.Axes.OfType<CartesianAxis>().FirstOrDefault(a => a.AxisType == AxisType.First) ?? new CategoricalAxis();
                cartesian.VerticalAxis = cartesian.VerticalAxis ?? this.Axes.OfType<CartesianAxis>().FirstOrDefault(a => a.AxisType == AxisType.Second) ?? new LinearAxis { AxisType = AxisType.Second };
                this.AddAxis(cartesian.HorizontalAxis);
                this.AddAxis(cartesian.VerticalAxis);
            }

            if (series is PolarSeries polar && this.areaType == ChartAreaType.Polar)
            {
                polar.PolarAxis = polar.PolarAxis ?? this.Axes.OfType<PolarAxis>().FirstOrDefault() ?? new PolarAxis();
                this.AddAxis(polar.PolarAxis);
            }

            this.owner.LegendElement.Refresh(this.Series);
        }

        internal void OnSeriesRemoved()
        {
            this.owner.LegendElement.Refresh(this.Series);
        }

        private void AddAxis(Axis axis)
        {
            if (!this.Axes.Contains(axis))
            {
                this.Axes.Add(axis);
            }
        }
    }

    public partial class ChartSeriesCollection : RadElementOwnerCollection<ChartSeries>
    {
        private readonly ChartView view;

        public ChartSeriesCollection(ChartView view) : base(view)
        {
            this.view = view;
        }

        protected override void InsertItem(int index, ChartSeries item)
        {
            base.InsertItem(index, item);
            this.view.OnSeriesAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            this.view.OnSeriesRemoved();
        }

        protected override void ClearItems()
        {
            while (this.Count > 0)
            {
                this.RemoveAt(this.Count - 1);
            }
        }
    }

    public partial class ChartAxisCollection : RadElementOwnerCollection<Axis>
    {
        public ChartAxisCollection(ChartView view) : base(view)
        {
        }

        protected override void ClearItems()
        {
            while (this.Count > 0)
            {
                this.RemoveAt(this.Count - 1);
            }
        }
    }

    /// <summary>Where a chart draws: the grid and the series shown in it.</summary>
    public abstract partial class ChartArea : LightVisualElement
    {
        protected ChartArea()
        {
            this.Grid = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement Grid { get; }

        public bool ShowGrid
        {
            get { return this.Grid.Visibility == ElementVisibility.Visible; }
            set { this.Grid.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }

        public ChartSeriesCollection Series => this.View?.Series;

        internal ChartView View { get; set; }
    }

    public partial class CartesianArea : ChartArea
    {
    }

    public partial class PieArea : ChartArea
    {
    }

    public partial class PolarArea : ChartArea
    {
    }

    public partial class FunnelArea : ChartArea
    {
    }

    /// <summary>An axis: its title element and a line element.</summary>
    public abstract partial class Axis : LightVisualElement
    {
        protected Axis()
        {
            this.AddPart(new LightVisualElement());
            this.TitleElement = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement TitleElement { get; }

        public string Title
        {
            get { return this.TitleElement.Text; }
            set { this.TitleElement.Text = value; }
        }
    }

    public abstract partial class CartesianAxis : Axis
    {
        public AxisType AxisType { get; set; }

        public AxisLabelFitMode LabelFitMode { get; set; }
    }

    public partial class CategoricalAxis : CartesianAxis
    {
    }

    public partial class LinearAxis : CartesianAxis
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public double MajorStep { get; set; }
    }

    public partial class PolarAxis : Axis
    {
    }

    /// <summary>A series: one point element per data point, each with a label element.</summary>
    public abstract partial class ChartSeries : LightVisualElement
    {
        protected ChartSeries()
        {
            this.DataPoints = new ChartDataPointCollection(this);
        }

        public ChartDataPointCollection DataPoints { get; }

        public string LegendTitle { get; set; }
    }

    public partial class ChartDataPointCollection : RadCollection<DataPoint>
    {
        private readonly ChartSeries series;

        public ChartDataPointCollection(ChartSeries series)
        {
            this.series = series;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            this.series.Children.Insert(index, new DataPointElement(item));
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            this.series.Children.RemoveAt(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.series.Children.Clear();
        }
    }

    /// <summary>Shows one data point; its child shows the point's label.</summary>
    public partial class DataPointElement : LightVisualElement
    {
        public DataPointElement(DataPoint dataPoint)
        {
            this.DataPoint = dataPoint;
            this.LabelElement = this.AddPart(new LightVisualElement { Text = dataPoint.Label });
        }

        public DataPoint DataPoint { get; }

        public LightVisualElement LabelElement { get; }
    }

    /// <summary>A series on horizontal and vertical axes; bound series read their points from DataSource.</summary>
    public abstract partial class CartesianSeries : ChartSeries
    {
        private object dataSource;

        public CartesianAxis HorizontalAxis { get; set; }

        public CartesianAxis VerticalAxis { get; set; }

        public string CategoryMember { get; set; }

        public string ValueMember { get; set; }

        public object DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.dataSource = value;
                this.Rebind();
            }
        }

        /// <summary>One categorical point per item of the source, from ValueMember and CategoryMember.</summary>
        internal void Rebind()
        {
            IEnumerable items = this.dataSource as IEnumerable;
            // A source that is not IEnumerable, such as a DataTable (which is only an
            // IListSource), gives no points here and leaves the old points in place, unlike
            // Telerik, whose series can bind to a DataTable. A ValueMember that is null or empty
            // also leaves the points as they were.
            if (items == null || string.IsNullOrEmpty(this.ValueMember))
            {
                return;
            }

            this.DataPoints.Clear();
            foreach (object item in items)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                object value = properties.Find(this.ValueMember, true)?.GetValue(item);
                object category = string.IsNullOrEmpty(this.CategoryMember) ? null : properties.Find(this.CategoryMember, true)?.GetValue(item);
                // Every cartesian series gets categorical points from ValueMember and
                // CategoryMember here, scatter, range and OHLC series included. Telerik instead
                // gives those series their own point types, read from members such as XValueMember
                // and YValueMember for scatter series, or the open, high, low and close members
                // for OHLC series.
                this.DataPoints.Add(new CategoricalDataPoint(Convert.ToDouble(value), category));
            }
        }
    }

    public partial class BarSeries : CartesianSeries
    {
        public BarSeries()
        {
        }

        public BarSeries(string legendTitle)
        {
            this.LegendTitle = legendTitle;
        }
    }

    public partial class LineSeries : CartesianSeries
    {
    }

    public partial class AreaSeries : CartesianSeries
    {
    }

    public partial class SteplineSeries : CartesianSeries
    {
    }

    public partial class RangeSeries : CartesianSeries
    {
    }

    public partial class RangeBarSeries : CartesianSeries
    {
    }

    public partial class HlcSeries : CartesianSeries
    {
    }

    public partial class OhlcSeries : CartesianSeries
    {
    }

    public partial class CandlestickSeries : CartesianSeries
    {
    }

    public partial class WaterfallSeries : CartesianSeries
    {
    }

    public partial class ScatterSeries : CartesianSeries
    {
    }

    public partial class ScatterLineSeries : CartesianSeries
    {
    }

    public partial class ScatterAreaSeries : CartesianSeries
    {
    }

    public partial class BezierSeries : CartesianSeries
    {
    }

    public partial class BubbleSeries : CartesianSeries
    {
        public double AutoScaleMaxWidth { get; set; }
    }

    public partial class PieSeries : ChartSeries
    {
    }

    public partial class DonutSeries : PieSeries
    {
    }

    public partial class FunnelSeries : ChartSeries
    {
    }

    /// <summary>A series on a polar axis.</summary>
    public abstract partial class PolarSeries : ChartSeries
    {
        public PolarAxis PolarAxis { get; set; }
    }

    public partial class PolarPointSeries : PolarSeries
    {
    }

    public partial class PolarLineSeries : PolarSeries
    {
    }

    public partial class PolarAreaSeries : PolarSeries
    {
    }

    public partial class RadarPointSeries : PolarSeries
    {
    }

    public partial class RadarLineSeries : PolarSeries
    {
    }

    public partial class RadarAreaSeries : PolarSeries
    {
    }

    public partial class RadarColumnSeries : PolarSeries
    {
    }

    public partial class PieDataPoint : DataPoint
    {
        public PieDataPoint(double value, string legendTitle)
        {
            this.Value = value;
            this.LegendTitle = legendTitle;
        }

        public double Value { get; set; }

        public string LegendTitle { get; set; }
    }
}
