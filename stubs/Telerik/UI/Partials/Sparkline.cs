// Stand-in for the sparkline control of Telerik.WinControls.UI: the series set on the control sits
// in the element's view; Update rebuilds the view area's axis (one axis element when the axis is
// shown) before the control repaints.
using Telerik.WinControls.UI.Sparkline;

namespace Telerik.WinControls.UI
{
    public partial class RadSparkline : RadControl
    {
        private SparkSeries series;

        public RadSparkline()
        {
            this.SparklineElement = this.AddPart(new RadSparklineElement());
        }

        public RadSparklineElement SparklineElement { get; }

        public RadSparklineViewElement View => this.SparklineElement.View;

        /// <summary>The axes of the view area.</summary>
        public RadItemOwnerCollection Axes => this.View.Area.Axes;

        /// <summary>The series shown; setting it replaces the previous series in the view.</summary>
        public SparkSeries Series
        {
            get { return this.series; }
            set
            {
                if (this.series != null && this.series.Parent != null)
                {
                    this.series.Parent.Children.Remove(this.series);
                }

                this.series = value;
                if (value != null)
                {
                    this.View.Children.Add(value);
                }
            }
        }

        public bool ShowAxis { get; set; }

        public bool ShowFirstPointIndicator { get; set; }

        public bool ShowHighPointIndicator { get; set; }

        public bool ShowLastPointIndicator { get; set; }

        public bool ShowLowPointIndicator { get; set; }

        public bool ShowNegativePointIndicators { get; set; }

        public bool ShowToolTip { get; set; }

        /// <summary>Rebuilds the axis of the view area from ShowAxis, then repaints.</summary>
        public new void Update()
        {
            this.Axes.Clear();
            if (this.ShowAxis && this.Series != null)
            {
                this.Axes.Add(new LightVisualElement());
            }

            base.Update();
        }
    }
}
