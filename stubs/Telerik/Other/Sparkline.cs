// Stand-in for the sparkline series of the control library (Telerik.WinControls.UI.Sparkline):
// each series names the members of its data source it plots.
namespace Telerik.WinControls.UI.Sparkline
{
    /// <summary>Base of the series a sparkline shows: a data source and the members read from it.</summary>
    public abstract partial class SparkSeries : LightVisualElement
    {
        public object DataSource { get; set; }
    }

    /// <summary>A series with a category and a value per data item.</summary>
    public abstract partial class SparkCategoricalSeries : SparkSeries
    {
        public string CategoryMember { get; set; }
        public string ValueMember { get; set; }
    }

    public partial class SparkLineSeries : SparkCategoricalSeries
    {
        public bool ShowMarkers { get; set; }
    }

    public partial class SparkAreaSeries : SparkCategoricalSeries
    {
        public bool ShowMarkers { get; set; }
    }

    public partial class SparkBarSeries : SparkCategoricalSeries { }

    public partial class SparkWinLossSeries : SparkCategoricalSeries { }

    public partial class SparkScatterSeries : SparkSeries
    {
        public string XValueMember { get; set; }
        public string YValueMember { get; set; }
    }
}
