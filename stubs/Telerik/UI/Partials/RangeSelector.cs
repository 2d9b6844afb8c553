// Stand-in for the range selector of Telerik.WinControls.UI: associating a chart gives it a view of
// the chart and a bottom scale with one label per category of the chart's first series.
using System.Linq;
using System.Windows.Forms;
using Telerik.Charting;

namespace Telerik.WinControls.UI
{
    public partial class RadRangeSelector : RadControl
    {
        private Control associatedControl;

        public RadRangeSelector()
        {
            this.RangeSelectorElement = this.AddPart(new RadRangeSelectorElement());
        }

        public RadRangeSelectorElement RangeSelectorElement { get; }

        /// <summary>The control whose range is selected; a chart view builds the view and scale elements.</summary>
        public Control AssociatedControl
        {
            get { return this.associatedControl; }
            set
            {
                this.associatedControl = value;
                this.RangeSelectorElement.Associate(value as RadChartView);
            }
        }
    }

    public partial class RadRangeSelectorElement : LightVisualElement
    {
        public RadRangeSelectorElement()
        {
            this.BodyElement = this.AddPart(new RangeSelectorBodyElement());
            this.ScrollSelectorElement = this.AddPart(new RangeSelectorScrollSelectorElement());
            this.BottomRightScales = new RadElementOwnerCollection<RangeSelectorScaleElement>(this);
        }

        public RangeSelectorBodyElement BodyElement { get; }

        public RangeSelectorScrollSelectorElement ScrollSelectorElement { get; }

        public RadElementOwnerCollection<RangeSelectorScaleElement> BottomRightScales { get; }

        internal void Associate(RadChartView chart)
        {
            this.BottomRightScales.Clear();
            RangeSelectorViewContainer container = this.BodyElement.ViewContainer;
            if (container.AssociatedElement != null)
            {
                container.Children.Remove(container.AssociatedElement);
                container.AssociatedElement = null;
            }

            if (chart == null)
            {
                return;
            }

            container.AssociatedElement = container.AddPart(new RangeSelectorViewElement(chart));
            RangeSelectorScaleElement scale = new RangeSelectorScaleElement();
            ChartSeries first = chart.Series.FirstOrDefault();
            foreach (DataPoint point in first == null ? Enumerable.Empty<DataPoint>() : first.DataPoints)
            {
                string text = (point as CategoricalDataPoint)?.Category?.ToString() ?? point.Label;
                scale.Children.Add(new RangeSelectorChartScaleLabelElement { Text = text });
            }

            this.BottomRightScales.Add(scale);
        }
    }

    public partial class RangeSelectorBodyElement : LightVisualElement
    {
        public RangeSelectorBodyElement()
        {
            this.LeftArrow = this.AddPart(new RadButtonElement());
            this.ViewContainer = this.AddPart(new RangeSelectorViewContainer());
            this.RightArrow = this.AddPart(new RadButtonElement());
        }

        public RadButtonElement LeftArrow { get; }

        public RangeSelectorViewContainer ViewContainer { get; }

        public RadButtonElement RightArrow { get; }
    }

    /// <summary>Shows the associated control's view, the tracking thumbs and the selection.</summary>
    public partial class RangeSelectorViewContainer : LightVisualElement
    {
        public RangeSelectorViewContainer()
        {
            this.TrackingElement = this.AddPart(new LightVisualElement());
            this.SelectionRectangle = this.AddPart(new LightVisualElement());
        }

        public RadElement AssociatedElement { get; internal set; }

        public LightVisualElement TrackingElement { get; }

        public LightVisualElement SelectionRectangle { get; }
    }

    /// <summary>The associated chart as the selector shows it.</summary>
    public partial class RangeSelectorViewElement : LightVisualElement
    {
        public RangeSelectorViewElement(RadChartView chart)
        {
            this.Chart = chart;
        }

        public RadChartView Chart { get; }
    }

    public partial class RangeSelectorScaleElement : LightVisualElement
    {
    }

    public partial class RangeSelectorChartScaleLabelElement : LightVisualElement
    {
    }

    public partial class RangeSelectorScrollSelectorElement : LightVisualElement
    {
    }
}
