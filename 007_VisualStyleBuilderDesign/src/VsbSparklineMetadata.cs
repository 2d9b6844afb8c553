/*
 * Builds a RadSparkline preview and lets the user switch it between line, area, bar, win-loss and
 * scatter series over one shared set of twelve monthly points. RegisterChildInfos fills the data
 * on first use and installs a line series. Each action handler clears the series and axes, then
 * installs a new series type. After installing any series, the handler adds metadata nodes for the
 * sparkline element, its view, area, first axis and series. currentView records which series is
 * shown, and each action item's initializer reads it to disable the item for that view.
 */
using System.Collections.Generic;
using System.Drawing;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Sparkline;

namespace VisualStyleBuilder.Design
{
    internal class VsbSparklineMetadata : VsbGenericControlMetadata<RadSparkline>
    {
        #region Fields

        /// <summary>
        /// Shared data source for every series type; it stays null until RegisterChildInfos calls
        /// InitializeData.
        /// </summary>
        private List<SalesRevenue> sparkData;

        /// <summary>
        /// View identifiers are only compared for equality against currentView; their numeric
        /// values carry no other meaning.
        /// </summary>
        private const int LineView = 1;
        private const int AreaView = 2;
        private const int BarView = 3;
        private const int WinLossView = 4;
        private const int ScatterView = 5;

        /// <summary>
        /// Holds the control built by CreatePreviewControl; the other methods reach the preview
        /// through TypedPreviewControl or a parameter instead.
        /// </summary>
        private RadSparkline sparkline;
        
        /// <summary>
        /// Starts as LineView, which matches the line series that RegisterChildInfos installs by
        /// default.
        /// </summary>
        private int currentView = LineView;

        #endregion

        #region Ctor
        /// <summary>
        /// Each action item pairs a switch handler with an initializer; the initializer disables
        /// the item while its own view is the current one.
        /// </summary>
        public VsbSparklineMetadata()
            : base("RadSparkline")
        {
            this.AddActionItem("Show Area Sparkline", this.SwitchToAreaSpark, this.InitializeAreaSpark);
            this.AddActionItem("Show Bar Sparkline", this.SwitchToBarSpark, this.InitializeBarSpark);
            this.AddActionItem("Show Win Loss Sparkline", this.SwitchToWinLossSpark, this.InitializeWinnLossSpark);
            this.AddActionItem("Show Scatter Sparkline", this.SwitchToScatterSpark, this.InitializeScatterSpark);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the element tree right after sizing, so SparklineElement is populated before the
        /// indicator flags are set and before CreateDefaultRegistrations reads it.
        /// </summary>
        protected override RadSparkline CreatePreviewControl()
        {
            this.sparkline = new RadSparkline();
            this.sparkline.Size = new System.Drawing.Size(360, 120);
            this.sparkline.LoadElementTree();
            this.sparkline.ShowHighPointIndicator = true;
            this.sparkline.ShowLowPointIndicator = true;
            this.sparkline.ShowNegativePointIndicators = true;
            this.sparkline.ShowFirstPointIndicator = true;
            this.sparkline.ShowLastPointIndicator = true;
            this.sparkline.ShowToolTip = true;

            return this.sparkline;
        }

        /// <summary>
        /// Adds one Element-type style registration, keyed by the theme-effective type name of the
        /// sparkline element, with the remaining fields left empty.
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            var group = this.GetStyleBuilderRegistration();
            var type = this.TypedPreviewControl.SparklineElement.GetThemeEffectiveType();
            group.Registrations.Add(new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.Element.ToString(), type.FullName, string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// Would enable a line item only while another view is shown.
        /// </summary>
        private void InitializeLineSpark(object sender, MetadataActionEventArgs e)
        {
            e.UIProperties.IsEnabled = this.currentView != LineView;
        }

        /// <summary>
        /// Builds the default line series on the given control and records LineView, so the area,
        /// bar, win-loss and scatter items become enabled.
        /// </summary>
        private void CreateLineSpark(RadSparkline sparkline)
        {
            // Drops the previous series and its axes before the new series is assigned, so the new
            // series starts with an empty axis set.
            sparkline.Series = null;
            sparkline.Axes.Clear();

            SparkLineSeries s = new SparkLineSeries();
            // These member names bind to the Month and Revenue properties of SalesRevenue;
            // renaming those properties breaks the binding.
            s.CategoryMember = "Month";
            s.ValueMember = "Revenue";

            s.DataSource = this.sparkData;
            s.ShowMarkers = true;

            sparkline.Series = s;
            sparkline.ShowAxis = true;

            sparkline.Update();

            // Runs after Update because RegisterSeriesChildInfos reads the first axis of the view
            // area and the assigned series.
            this.RegisterSeriesChildInfos(sparkline);

            currentView = LineView;
        }

        private void InitializeAreaSpark(object sender, MetadataActionEventArgs e)
        {
            e.UIProperties.IsEnabled = this.currentView != AreaView;
        }

        /// <summary>
        /// Rebuilds the default metadata tree first, then replaces the series and appends nodes for
        /// the new series; currentView is set last so the area item is disabled afterwards.
        /// </summary>
        private void SwitchToAreaSpark(object sender, MetadataActionEventArgs metadata)
        {
            this.CreateDefaultControlMetadataTree();
            var sparkline = this.TypedPreviewControl;
            sparkline.Series = null;
            sparkline.Axes.Clear();

            SparkAreaSeries s = new SparkAreaSeries();
            s.CategoryMember = "Month";
            s.ValueMember = "Revenue";

            s.DataSource = this.sparkData;
            s.ShowMarkers = true;

            sparkline.Series = s;
            sparkline.ShowAxis = true;

            sparkline.Update();

            this.RegisterSeriesChildInfos();

            currentView = AreaView;
        }

        private void InitializeBarSpark(object sender, MetadataActionEventArgs e)
        {
            e.UIProperties.IsEnabled = this.currentView != BarView;
        }

        private void SwitchToBarSpark(object sender, MetadataActionEventArgs metadata)
        {
            this.CreateDefaultControlMetadataTree();
            var sparkline = this.TypedPreviewControl;
            sparkline.Series = null;
            sparkline.Axes.Clear();

            // The bar series sets no ShowMarkers, unlike the line and area series.
            SparkBarSeries s = new SparkBarSeries();
            s.CategoryMember = "Month";
            s.ValueMember = "Revenue";

            s.DataSource = this.sparkData;

            sparkline.Series = s;
            sparkline.ShowAxis = true;

            sparkline.Update();

            this.RegisterSeriesChildInfos();

            currentView = BarView;
        }


        private void InitializeWinnLossSpark(object sender, MetadataActionEventArgs e)
        {
            e.UIProperties.IsEnabled = this.currentView != WinLossView;
        }

        private void SwitchToWinLossSpark(object sender, MetadataActionEventArgs metadata)
        {
            this.CreateDefaultControlMetadataTree();
            var sparkline = this.TypedPreviewControl;
            sparkline.Series = null;
            sparkline.Axes.Clear();

            // Uses the same Revenue values, so the four negative months form the second group of
            // bars.
            SparkWinLossSeries s = new SparkWinLossSeries();
            s.CategoryMember = "Month";
            s.ValueMember = "Revenue";

            s.DataSource = this.sparkData;

            sparkline.Series = s;
            sparkline.ShowAxis = true;

            sparkline.Update();

            this.RegisterSeriesChildInfos();

            currentView = WinLossView;
        }

        private void InitializeScatterSpark(object sender, MetadataActionEventArgs e)
        {
            e.UIProperties.IsEnabled = this.currentView != ScatterView;
        }

        private void SwitchToScatterSpark(object sender, MetadataActionEventArgs metadata)
        {
            this.CreateDefaultControlMetadataTree();
            var sparkline = this.TypedPreviewControl;
            sparkline.Series = null;
            sparkline.Axes.Clear();

            // A scatter series binds through X and Y value members rather than category and value
            // members; Month becomes the numeric X.
            SparkScatterSeries s = new SparkScatterSeries();
            s.XValueMember = "Month";
            s.YValueMember = "Revenue";

            s.DataSource = this.sparkData;

            sparkline.Series = s;
            sparkline.ShowAxis = true;

            sparkline.Update();

            this.RegisterSeriesChildInfos();

            currentView = ScatterView;
        }

        /// <summary>
        /// Makes sure sparkData exists before any series is built, then installs a line series when
        /// the current series is null or one of the four listed types.
        /// </summary>
        protected override void RegisterChildInfos(RadSparkline control)
        {
            base.RegisterChildInfos(control);

            if (this.sparkData == null)
            {
                this.InitializeData();
            }

            // For example, if the bar series is active when this runs, the bar series is replaced
            // by a line series and currentView returns to LineView. A series already of type
            // SparkLineSeries is left unchanged.
            if (control.Series is SparkAreaSeries || control.Series is SparkBarSeries || control.Series is SparkWinLossSeries || control.Series is SparkScatterSeries || control.Series == null)
            {
                this.CreateLineSpark(control);
            }
        }

        /// <summary>
        /// Convenience overload for the switch handlers; it targets the preview control.
        /// </summary>
        private void RegisterSeriesChildInfos()
        {
            this.RegisterSeriesChildInfos(this.TypedPreviewControl);
        }

        /// <summary>
        /// Nests the metadata as element, then view, then area, then the area's first axis; the
        /// series node sits under the view. Axes[0] requires the view area to hold at least one
        /// axis once the series is set.
        /// </summary>
        private void RegisterSeriesChildInfos(RadSparkline control)
        {
            VsbItemMetadata sparkInfo = new VsbItemMetadata(control.SparklineElement);
            this.AddChildMetadata(sparkInfo);

            VsbItemMetadata sparkViewInfo = new VsbItemMetadata(control.View);
            sparkInfo.AddChildMetadata(sparkViewInfo);

            VsbItemMetadata sparkAreaInfo = new VsbItemMetadata(control.SparklineElement.View.Area);
            sparkViewInfo.AddChildMetadata(sparkAreaInfo);

            VsbItemMetadata sparkAreaChartInfo = new VsbItemMetadata(control.SparklineElement.View.Area.Axes[0]);
            sparkAreaInfo.AddChildMetadata(sparkAreaChartInfo);

            VsbItemMetadata sparkSeriesInfo = new VsbItemMetadata(control.Series);
            sparkViewInfo.AddChildMetadata(sparkSeriesInfo);
        }

        /// <summary>
        /// Twelve points, one per month. Months 3, 4, 8 and 11 are negative, so the negative-point
        /// indicators and the win-loss losses have points to show. The high point is 3.7 in month 6
        /// and the low point is -3.6 in month 11.
        /// </summary>
        private void InitializeData()
        {
            sparkData = new List<SalesRevenue>(12);
            sparkData.Add(new SalesRevenue(1, 3.5));
            sparkData.Add(new SalesRevenue(2, 2.8));
            sparkData.Add(new SalesRevenue(3, -3.4));
            sparkData.Add(new SalesRevenue(4, -3.2));
            sparkData.Add(new SalesRevenue(5, 3.4));
            sparkData.Add(new SalesRevenue(6, 3.7));
            sparkData.Add(new SalesRevenue(7, 3.1));
            sparkData.Add(new SalesRevenue(8, -2.9));
            sparkData.Add(new SalesRevenue(9, 3.3));
            sparkData.Add(new SalesRevenue(10, 3.1));
            sparkData.Add(new SalesRevenue(11, -3.6));
            sparkData.Add(new SalesRevenue(12, 3.5));
        }
        #endregion

        /// <summary>
        /// Immutable row type; only the property names matter to the series bindings.
        /// </summary>
        private class SalesRevenue
        {
            private int month;
            private double revenue;

            public SalesRevenue(int month, double revenue)
            {
                this.month = month;
                this.revenue = revenue;
            }

            public int Month
            {
                get
                {
                    return this.month;
                }
            }

            public double Revenue
            {
                get
                {
                    return this.revenue;
                }
            }
        }
    }
}
