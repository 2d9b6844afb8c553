/*
 * Fills a RadTreeMap preview with 65 country population values grouped by region, and registers
 * its element tree plus a type-based style registration. CreatePreviewControl stores the new
 * control in the treeMap field before AddWorldPopulationData runs, because AddCountry adds items
 * and groups through that field. RegisterChildInfos walks TreeMapElement recursively, and
 * CreateDefaultRegistrations adds a style registration keyed on that element's theme type.
 */
using System.Drawing;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.TreeMap;

namespace VisualStyleBuilder.Design
{
    public class VsbTreeMapMetadata : VsbGenericControlMetadata<RadTreeMap>
    {
        /// <summary>
        /// Assigned only in CreatePreviewControl, and AddCountry dereferences it, so it must be set
        /// before any AddCountry call.
        /// </summary>
        private RadTreeMap treeMap;

        public VsbTreeMapMetadata() : base("RadTreeMap")
        {
        }
        protected override RadTreeMap CreatePreviewControl()
        {
            this.treeMap = new RadTreeMap();
            this.treeMap.Size = new Size(900, 460);
            this.AddWorldPopulationData();
            this.treeMap.Title = "Europe Countries Population 2021(in million)";
            return this.treeMap;
        }

        /// <summary>
        /// Each call adds one data item and files it under the group whose Text equals region,
        /// creating that group on first use. Groups therefore stay unique per exact region string,
        /// and the match is case-sensitive.
        /// </summary>
        private void AddCountry(string country, string region, int population)
        {
            var dataitem = new TreeMapDataItem(country, population);
            this.treeMap.Items.Add(dataitem);
            // FirstOrDefault scans the existing groups in order and returns null when none
            // matches, which is the cue to create one. Example: China creates the Asia group, and
            // India finds and reuses it.
            var group = this.treeMap.Groups.FirstOrDefault(g => g.Text == region);
            if (group == null)
            {
                group = new TreeMapDataItemGroup(region);
                treeMap.Groups.Add(group);
            }
            // The item is linked to the shared group object, so every country with the same region
            // string ends up in one group.
            dataitem.Group = group;
        }

        /// <summary>
        /// The 65 calls produce four groups, created in first-appearance order: Asia (China),
        /// Americas (United States), Africa (Nigeria), Europe (Russia). The largest value,
        /// 1,411,778,724, still fits in an int, whose maximum is 2,147,483,647.
        /// </summary>
        private void AddWorldPopulationData()
        {
            AddCountry("China", "Asia", 1_411_778_724);
            AddCountry("India", "Asia", 1_386_141_732);
            AddCountry("United States ", "Americas", 332_960_297);
            AddCountry("Indonesia", "Asia", 271_350_000);
            AddCountry("Pakistan", "Asia", 225_200_000);
            AddCountry("Brazil", "Americas", 214_143_381);
            AddCountry("Nigeria", "Africa", 211_401_000);
            AddCountry("Bangladesh", "Asia", 171_950_056);
            AddCountry("Russia", "Europe", 146_171_015);
            AddCountry("Mexico", "Americas", 126_014_024);
            AddCountry("Japan", "Asia", 125_470_000);
            AddCountry("Ethiopia", "Africa", 117_876_000);
            AddCountry("Philippines", "Asia", 111_287_016);
            AddCountry("Egypt", "Africa", 102_741_996);
            AddCountry("Vietnam", "Asia", 98_510_000);
            AddCountry("DR Congo  ", "Africa", 92_378_000);
            AddCountry("Iran", "Asia", 85_066_199);
            AddCountry("Turkey", "Asia", 83_614_362);
            AddCountry("Germany", "Europe", 83_129_285);
            AddCountry("France", "Europe", 67_505_000);
            AddCountry("United Kingdom", "Europe", 67_081_234);
            AddCountry("Thailand", "Asia", 66_735_055);
            AddCountry("South Africa", "Africa", 60_142_978);
            AddCountry("Tanzania", "Africa", 59_441_988);
            AddCountry("Italy", "Europe", 59_097_904);
            AddCountry("Myanmar", "Asia", 55_294_979);
            AddCountry("South Korea", "Asia", 51_671_569);
            AddCountry("Colombia", "Americas", 51_049_498);
            AddCountry("Kenya", "Africa", 47_564_296);
            AddCountry("Spain", "Europe", 47_394_223);
            AddCountry("Argentina", "Americas", 45_808_747);
            AddCountry("Algeria", "Africa", 44_700_000);
            AddCountry("Sudan", "Africa", 44_069_000);
            AddCountry("Uganda", "Africa", 42_885_900);
            AddCountry("Ukraine", "Europe", 41_270_899);
            AddCountry("Iraq", "Asia", 41_190_700);
            AddCountry("Canada", "Americas", 38_527_066);
            AddCountry("Poland", "Europe", 38_151_000);
            AddCountry("Morocco", "Africa", 36_469_998);
            AddCountry("Uzbekistan", "Asia", 35_286_126);
            AddCountry("Saudi Arabia", "Asia", 35_013_414);
            AddCountry("Peru", "Americas", 33_035_304);
            AddCountry("Afghanistan", "Asia", 32_890_171);
            AddCountry("Malaysia", "Asia", 32_688_000);
            AddCountry("Angola", "Africa", 32_097_671);
            AddCountry("Mozambique", "Africa", 30_832_244);
            AddCountry("Ghana", "Africa", 30_792_608);
            AddCountry("Yemen", "Asia", 30_491_000);
            AddCountry("Nepal", "Asia", 30_378_055);
            AddCountry("Venezuela", "Americas", 28_705_000);
            AddCountry("Ivory Coast", "Africa", 27_087_732);
            AddCountry("Madagascar", "Africa", 26_923_353);
            AddCountry("North Korea", "Asia", 25_660_000);
            AddCountry("Cameroon", "Africa", 24_348_251);
            AddCountry("Niger", "Africa", 24_112_753);
            AddCountry("Taiwan", "Asia", 23_413_879);
            AddCountry("Sri Lanka", "Asia", 22_156_000);
            AddCountry("Burkina Faso", "Africa", 21_510_181);
            AddCountry("Mali", "Africa", 20_856_000);
            AddCountry("Chile", "Americas", 19_678_363);
            AddCountry("Romania", "Europe", 19_186_201);
            AddCountry("Kazakhstan", "Asia", 19_128_608);
            AddCountry("Malawi", "Africa", 18_898_441);
            AddCountry("Zambia", "Africa", 18_400_556);
            AddCountry("Syria", "Asia", 18_276_000);
        }

        /// <summary>
        /// The base entries come first, then TreeMapElement and its descendants are added by a
        /// recursive walk.
        /// </summary>
        protected override void RegisterChildInfos(RadTreeMap control)
        {
            base.RegisterChildInfos(control);

            this.AddItemInfoFromElementRecursive(control.TreeMapElement);
        }

        /// <summary>
        /// After the base registrations, one Type-kind StyleRegistration is added for the full name
        /// of the type that TreeMapElement reports as its theme type, with the remaining three
        /// string arguments left empty.
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup group = GetStyleBuilderRegistration();
            // The type is read from the preview's TreeMapElement through GetThemeEffectiveType, so
            // TypedPreviewControl has to exist when this runs.
            var treemapType = TypedPreviewControl.TreeMapElement.GetThemeEffectiveType();
            group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Type.ToString(),
                 treemapType.FullName, string.Empty, string.Empty, string.Empty));
        }
    }
}
