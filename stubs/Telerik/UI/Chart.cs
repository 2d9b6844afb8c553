// Stand-in for the chart types of the Telerik.WinControls.UI namespace: plain WinForms-based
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

namespace Telerik.WinControls.UI
{
public partial class AreaSeries : CartesianSeries {
}

public partial class BarSeries : CartesianSeries {
    public BarSeries(string text0) : this() { this.Text = text0; }
    public BarSeries() {  }
    public RadCollection<DataPoint> DataPoints { get; set; }
}

public partial class BezierSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public object HorizontalAxis { get; set; }
    public string LegendTitle { get; set; }
    public object VerticalAxis { get; set; }
}

public partial class BubbleSeries : LightVisualElement {
    public int AutoScaleMaxWidth { get; set; }
    public RadCollection<DataPoint> DataPoints { get; set; }
    public object HorizontalAxis { get; set; }
    public string LegendTitle { get; set; }
    public object VerticalAxis { get; set; }
}

public partial class CandlestickSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public object HorizontalAxis { get; set; }
    public string LegendTitle { get; set; }
    public object VerticalAxis { get; set; }
}

public partial class CartesianArea {
}

public partial class CartesianSeries : LightVisualElement {
    public string CategoryMember { get; set; }
    public object DataSource { get; set; }
    public object HorizontalAxis { get; set; }
    public string LegendTitle { get; set; }
    public string ValueMember { get; set; }
    public object VerticalAxis { get; set; }
}

public partial class CategoricalAxis {
    public string Title { get; set; }
}

public enum ChartAreaType { Cartesian, Funnel, Pie, Polar }

public partial class DonutSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
}

public partial class FunnelSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
}

public partial class HlcSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public object HorizontalAxis { get; set; }
    public string LegendTitle { get; set; }
    public object VerticalAxis { get; set; }
}

public partial class LineSeries : CartesianSeries {
    public RadCollection<DataPoint> DataPoints { get; set; }
}

public partial class LinearAxis {
    public AxisType AxisType { get; set; }
    public Telerik.Charting.AxisLabelFitMode LabelFitMode { get; set; }
    public double MajorStep { get; set; }
    public decimal Maximum { get; set; }
    public decimal Minimum { get; set; }
    public string Title { get; set; }
}

public partial class OhlcSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public object HorizontalAxis { get; set; }
    public string LegendTitle { get; set; }
    public object VerticalAxis { get; set; }
}

public partial class PieSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
}

public partial class PolarArea {
}

public partial class PolarAreaSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public string LegendTitle { get; set; }
}

public partial class PolarLineSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public string LegendTitle { get; set; }
}

public partial class PolarPointSeries : LightVisualElement {
    public PolarPointSeries() { PolarAxis = AddPart(new PolarPointSeriesPolarAxisElement()); }
    public RadCollection<DataPoint> DataPoints { get; set; }
    public string LegendTitle { get; set; }
    public PolarPointSeriesPolarAxisElement PolarAxis { get; set; }
}

public partial class PolarPointSeriesPolarAxisElement : LightVisualElement {
    public string Title { get; set; }
}

public partial class RadChartDrillNavigatorElement : LightVisualElement {
}

public partial class RadChartElement : LightVisualElement {
    public RadChartElement() { DrillNavigator = AddPart(new RadChartDrillNavigatorElement()); LegendElement = AddPart(new RadChartLegendElement()); TitleElement = AddPart(new LightVisualElement()); }
    public RadChartDrillNavigatorElement DrillNavigator { get; set; }
    public RadChartLegendElement LegendElement { get; set; }
    public LightVisualElement TitleElement { get; set; }
}

public partial class RadChartLegendElement : LightVisualElement {
    public RadChartLegendElement() { StackElement = AddPart(new LightVisualElement()); TitleElement = AddPart(new LightVisualElement()); }
    public LightVisualElement StackElement { get; set; }
    public LightVisualElement TitleElement { get; set; }
}

public partial class RadChartView : RadControl {
    public RadChartView() { Axes = new RadItemOwnerCollection(this.RootElement); ChartElement = AddPart(new RadChartElement()); Series = new RadItemOwnerCollection(this.RootElement); View = AddPart(new RadChartViewViewElement()); }
    public object AreaDesign { get; set; }
    public ChartAreaType AreaType { get; set; }
    public RadItemOwnerCollection Axes { get; private set; }
    public RadChartElement ChartElement { get; set; }
    public void GetArea() { }
    public RadItemOwnerCollection Series { get; private set; }
    public bool ShowDrillNavigation { get; set; }
    public bool ShowGrid { get; set; }
    public bool ShowLegend { get; set; }
    public bool ShowTitle { get; set; }
    public RadChartViewViewElement View { get; set; }
}

public partial class RadChartViewViewAreaElement : LightVisualElement {
    public RadChartViewViewAreaElement() { Series = new RadItemOwnerCollection(this); }
    public object Grid { get; set; }
    public RadItemOwnerCollection Series { get; private set; }
}

public partial class RadChartViewViewElement : LightVisualElement {
    public RadChartViewViewElement() { Area = AddPart(new RadChartViewViewAreaElement()); Axes = new RadItemOwnerCollection(this); Series = new RadItemOwnerCollection(this); }
    public RadChartViewViewAreaElement Area { get; set; }
    public RadItemOwnerCollection Axes { get; private set; }
    public RadItemOwnerCollection Series { get; private set; }
}

public partial class RadSparklineViewAreaElement : LightVisualElement {
    public RadSparklineViewAreaElement() { Axes = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Axes { get; private set; }
}

public partial class RadarAreaSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public string LegendTitle { get; set; }
}

public partial class RadarColumnSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public string LegendTitle { get; set; }
}

public partial class RadarLineSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public string LegendTitle { get; set; }
}

public partial class RadarPointSeries : LightVisualElement {
    public RadarPointSeries() { PolarAxis = AddPart(new RadarPointSeriesPolarAxisElement()); }
    public RadCollection<DataPoint> DataPoints { get; set; }
    public string LegendTitle { get; set; }
    public RadarPointSeriesPolarAxisElement PolarAxis { get; set; }
}

public partial class RadarPointSeriesPolarAxisElement : LightVisualElement {
    public string Title { get; set; }
}

public partial class RangeBarSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public object HorizontalAxis { get; set; }
    public string LegendTitle { get; set; }
    public object VerticalAxis { get; set; }
}

public partial class RangeSelectorChartScaleLabelElement : LightVisualElement {
}

public partial class RangeSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public object HorizontalAxis { get; set; }
    public string LegendTitle { get; set; }
    public object VerticalAxis { get; set; }
}

public partial class ScatterAreaSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public object HorizontalAxis { get; set; }
    public string LegendTitle { get; set; }
    public object VerticalAxis { get; set; }
}

public partial class ScatterLineSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public object HorizontalAxis { get; set; }
    public string LegendTitle { get; set; }
    public object VerticalAxis { get; set; }
}

public partial class ScatterSeries : CartesianSeries {
    public RadCollection<DataPoint> DataPoints { get; set; }
}

public partial class SteplineSeries : CartesianSeries {
}

public partial class WaterfallSeries : LightVisualElement {
    public RadCollection<DataPoint> DataPoints { get; set; }
    public object HorizontalAxis { get; set; }
    public string LegendTitle { get; set; }
    public object VerticalAxis { get; set; }
}
}
