// Stand-in for the chart data points of the control library's Telerik.Charting namespace:
// plain value holders the designer's chart samples fill.
namespace Telerik.Charting
{
    public enum AxisType { First, Second }

    public enum AxisLabelFitMode { None, MultiLine, Rotate }

    /// <summary>Base of every data point a chart series holds.</summary>
    public partial class DataPoint
    {
        public string Label { get; set; }
    }

    public partial class CategoricalDataPoint : DataPoint
    {
        public CategoricalDataPoint() { }
        public CategoricalDataPoint(double value, object category) { this.Value = value; this.Category = category; }
        public object Category { get; set; }
        public double? Value { get; set; }
    }

    public partial class ScatterDataPoint : DataPoint
    {
        public ScatterDataPoint() { }
        public ScatterDataPoint(double xValue, double yValue) { this.XValue = xValue; this.YValue = yValue; }
        public double XValue { get; set; }
        public double? YValue { get; set; }
    }

    public partial class BezierDataPoint : ScatterDataPoint
    {
        public double ControlPoint1XValue { get; set; }
        public double ControlPoint1YValue { get; set; }
        public double ControlPoint2XValue { get; set; }
        public double ControlPoint2YValue { get; set; }
    }

    public partial class BubbleDataPoint : ScatterDataPoint
    {
        public double Value { get; set; }
    }

    public partial class PolarDataPoint : DataPoint
    {
        public double Angle { get; set; }
        public double? Value { get; set; }
    }

    public partial class FunnelDataPoint : CategoricalDataPoint
    {
        public FunnelDataPoint(double value, object category) : base(value, category) { }
    }

    public partial class RangeDataPoint : DataPoint
    {
        public RangeDataPoint(double high, double low, object category) { this.High = high; this.Low = low; this.Category = category; }
        public double High { get; set; }
        public double Low { get; set; }
        public object Category { get; set; }
    }

    public partial class HlcDataPoint : DataPoint
    {
        public HlcDataPoint(double high, double low, double close, object category)
        {
            this.High = high; this.Low = low; this.Close = close; this.Category = category;
        }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public object Category { get; set; }
    }

    public partial class OhlcDataPoint : HlcDataPoint
    {
        public OhlcDataPoint(double open, double high, double low, double close, object category)
            : base(high, low, close, category) { this.Open = open; }
        public double Open { get; set; }
    }

    public partial class WaterfallDataPoint : CategoricalDataPoint
    {
        public WaterfallDataPoint(double value, bool isSummary, bool isTotal, object category) : base(value, category)
        {
            this.IsSummary = isSummary; this.IsTotal = isTotal;
        }
        public bool IsSummary { get; set; }
        public bool IsTotal { get; set; }
    }
}
