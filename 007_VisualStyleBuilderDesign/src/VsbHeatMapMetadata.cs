/*
 * Gives the style builder a RadHeatMap preview that shows a table of yearly figures for sixteen
 * countries. CreatePreviewControl builds the control and stores it in the heatMap field. It then
 * calls AddEmeaPopulationData, which reads that field to attach a vertical definition: its rows
 * come from EmeaPopulation objects and each column maps to one of that type's properties.
 * RegisterChildInfos walks the heat map's element tree recursively. CreateDefaultRegistrations
 * adds a PaintNonMixed style registration for that element's theme type on top of the base
 * registrations.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.HeatMap;

namespace VisualStyleBuilder.Design
{
    public class VsbHeatMapMetadata : VsbGenericControlMetadata<RadHeatMap>
    {
        /// <summary>
        /// Only CreatePreviewControl sets this, and AddEmeaPopulationData reads it, so it stays
        /// null until a preview has been built.
        /// </summary>
        private RadHeatMap heatMap;

        public VsbHeatMapMetadata()
            : base("RadHeatMap")
        {
        }

        protected override RadHeatMap CreatePreviewControl()
        {
            // This field must be assigned before AddEmeaPopulationData runs, because that method
            // writes the definition through the field, not through a parameter.
            this.heatMap = new RadHeatMap();
            this.heatMap.Size = new Size(900, 460);

            this.AddEmeaPopulationData();

            this.heatMap.Title = "Country Population between the years 1950 and 2010 (in thousands)";

            return this.heatMap;
        }

        protected override void RegisterChildInfos(RadHeatMap control)
        {
            base.RegisterChildInfos(control);

            // Registers the HeatMapElement subtree through the recursive helper, after what the
            // base class registers for the control itself.
            this.AddItemInfoFromElementRecursive(control.HeatMapElement);
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            var styleBuilderRegistration = this.GetStyleBuilderRegistration();
            // This reads the element from TypedPreviewControl, so the preview control must already
            // exist. The registration is keyed by the full name of the type the element reports
            // for theming, not by the control type.
            var type = this.TypedPreviewControl.HeatMapElement.GetThemeEffectiveType();
            styleBuilderRegistration.Registrations.Add(new StyleRegistration(BuilderRegistrationType.PaintNonMixed.ToString(), type.FullName,
                string.Empty, string.Empty, string.Empty));
        }

        private void AddEmeaPopulationData()
        {
            // Seven rows, one per decade from 1950 to 2010. Each call passes the year first and
            // then sixteen values in the constructor's parameter order, Belgium through
            // UnitedKingdom, so a value out of place lands in the wrong country's column.
            var data = new List<EmeaPopulation>();

            data.Add(new EmeaPopulation(1950, 8640, 3838, 4272, 4009, 42540, 68375, 143, 2964, 47106, 10121, 3266, 5957, 28063, 7015, 4695, 50128));
            data.Add(new EmeaPopulation(1960, 9119, 4037, 4582, 4430, 46612, 72481, 176, 2833, 50198, 11494, 3582, 6659, 30642, 7481, 5363, 52373));
            data.Add(new EmeaPopulation(1970, 9638, 4206, 4929, 4607, 51955, 77784, 205, 2951, 53662, 13043, 3878, 7249, 33877, 8043, 6268, 55633));
            data.Add(new EmeaPopulation(1980, 9847, 4384, 5124, 4780, 55164, 78298, 229, 3402, 56452, 14156, 4086, 7588, 37489, 8311, 6386, 56315));
            data.Add(new EmeaPopulation(1990, 9970, 4509, 5141, 4987, 58256, 79381, 255, 3509, 56714, 14966, 4243, 7787, 39351, 8601, 6844, 57411));
            data.Add(new EmeaPopulation(2000, 10264, 4411, 5338, 5169, 61256, 82184, 282, 3823, 57785, 15931, 4493, 7605, 40590, 8925, 7278, 59140));
            data.Add(new EmeaPopulation(2010, 10866, 4487, 5516, 5355, 64941, 81645, 318, 4623, 60749, 16574, 4892, 7345, 46506, 9433, 7770, 62349));

            // HeaderMember and every ValueMember are property names looked up on EmeaPopulation,
            // so each string must match a property exactly. Header is only the visible label,
            // which is why "United Kingdom" maps to the UnitedKingdom property. Each mapping calls
            // CreateColorizer for its own instance instead of sharing one.
            var vertical = new VerticalDefinition
            {
                HeaderMember = "Year",
                MemberMappings = new MemberMappingsCollection
                {
                    new MemberMapping { Header = "Belgium", ValueMember = "Belgium", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Croatia", ValueMember = "Croatia", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Denmark", ValueMember = "Denmark", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Finland", ValueMember = "Finland", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "France", ValueMember = "France", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Germany", ValueMember = "Germany", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Iceland", ValueMember = "Iceland", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Ireland", ValueMember = "Ireland", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Italy", ValueMember = "Italy", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Netherlands", ValueMember = "Netherlands", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Norway", ValueMember = "Norway", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Serbia", ValueMember = "Serbia", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Spain", ValueMember = "Spain", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Sweden", ValueMember = "Sweden", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "Switzerland", ValueMember = "Switzerland", Colorizer = this.CreateColorizer()},
                    new MemberMapping { Header = "United Kingdom", ValueMember = "UnitedKingdom", Colorizer = this.CreateColorizer()},
                },
                DataSource = data
            };

            // The definition is assigned only once it is complete, so the control gets the
            // mappings and the data in one step.
            this.heatMap.Definition = vertical;
        }

        /// <summary>
        /// Builds a new gradient colorizer on each call with three stops: red at 0, yellow at 0.5
        /// and green at 1.
        /// </summary>
        private HeatMapColorizer CreateColorizer()
        {
            HeatMapGradientColorizer heatMapColorizer = new HeatMapGradientColorizer();
            // With IsAbsolute off, the stop offsets are relative positions from 0 to 1, not raw
            // data values.
            heatMapColorizer.IsAbsolute = false;
            heatMapColorizer.GradientStops.Add(new Telerik.WinControls.Drawing.GradientStop(Color.Red, 0));
            heatMapColorizer.GradientStops.Add(new Telerik.WinControls.Drawing.GradientStop(Color.Yellow, 0.5f));
            heatMapColorizer.GradientStops.Add(new Telerik.WinControls.Drawing.GradientStop(Color.Green, 1));

            return heatMapColorizer;
        }

        /// <summary>
        /// Read-only row type for the data source. The definition reads its Year and country
        /// properties by name, and each instance holds one year's sixteen figures, set once in the
        /// constructor.
        /// </summary>
        private class EmeaPopulation
        {
            public EmeaPopulation(int year, int belgium, int croatia, int denmark, int finland, int france, int germany, int iceland, int ireland, int italy, int netherlands, int norway, int serbia, int spain, int sweden, int switzerland, int unitedKingdom)
            {
                this.Year = year;
                this.Belgium = belgium;
                this.Croatia = croatia;
                this.Denmark = denmark;
                this.Finland = finland;
                this.France = france;
                this.Germany = germany;
                this.Iceland = iceland;
                this.Ireland = ireland;
                this.Italy = italy;
                this.Netherlands = netherlands;
                this.Norway = norway;
                this.Serbia = serbia;
                this.Spain = spain;
                this.Sweden = sweden;
                this.Switzerland = switzerland;
                this.UnitedKingdom = unitedKingdom;
            }

            public int Year { get; }

            public int Belgium { get; }

            public int Croatia { get; }

            public int Denmark { get; }

            public int Finland { get; }

            public int France { get; }

            public int Germany { get; }

            public int Iceland { get; }

            public int Ireland { get; }

            public int Italy { get; }

            public int Netherlands { get; }

            public int Norway { get; }

            public int Serbia { get; }

            public int Spain { get; }

            public int Sweden { get; }

            public int Switzerland { get; }

            public int UnitedKingdom { get; }
        }
    }
}
