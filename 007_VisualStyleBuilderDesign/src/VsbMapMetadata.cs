/*
 * Describes the RadMap control to the style builder. It builds a 750x550 preview map with a
 * VsbMapProvider, a titled legend and a choropleth strategy that supplies the legend's entries. It
 * adds a canvas-color style registration keyed by the map element's theme type. RegisterChildInfos
 * then builds a metadata tree under the map element: mini map with its toggle button, search bar
 * with text box and icon, legend with title, subtitle and one sample item, scale indicator, and
 * the navigation bar added recursively.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbMapMetadata : VsbGenericControlMetadata<RadMap>
    {
        private RadMap radMap;

        public VsbMapMetadata()
            : base("RadMap")
        {
        }

        protected override RadMap CreatePreviewControl()
        {
            ChoroplethColorizationStrategy choroplethColorizationStrategy = new ChoroplethColorizationStrategy();

            // Four stops bound three intervals (0–100, 100–200, 200–300), one for each of the
            // three colors below.
            choroplethColorizationStrategy.ColorStops = new List<double>
                {
                    0,
                    100,
                    200,
                    300
                };

            choroplethColorizationStrategy.Colors = new List<Color>
                {
                     Color.FromArgb(214, 134, 78),
                     Color.FromArgb(197, 100, 80),
                     Color.FromArgb(186, 77, 81)
                };

            this.radMap = new RadMap();
            this.radMap.Size = new Size(750, 550);
            this.radMap.MapElement.LegendElement.TitleElement.Text = "Legend Title";
            this.radMap.MapElement.LegendElement.SubtitleElement.Text = "Legend subtitle";
            this.radMap.MapElement.Providers.Add(new VsbMapProvider());
            // Using the colorization strategy as the legend info provider is what fills the
            // legend's item stack that RegisterChildInfos later reads.
            this.radMap.MapElement.LegendElement.LegendInfoProvider = choroplethColorizationStrategy;
            // LoadElementTree runs after the provider, legend texts and legend source are set, so
            // the element tree is built with them in place.
            this.radMap.LoadElementTree();

            return this.radMap;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup sg = this.GetStyleBuilderRegistration();

            Type mapElementType = this.TypedPreviewControl.MapElement.GetThemeEffectiveType();
            // As with the base registrations, this entry is keyed by the full name of the map
            // element's theme-effective type and leaves its other fields empty.
            sg.Registrations.Add(new StyleRegistration(BuilderRegistrationType.CanvasColor.ToString(),
                mapElementType.FullName, string.Empty, string.Empty, string.Empty));
        }
        
        protected override void RegisterChildInfos(RadMap control)
        {
            base.RegisterChildInfos(control);

            VsbItemMetadata mainMetadata = new VsbItemMetadata(control.MapElement);
            this.AddChildMetadata(mainMetadata);

            VsbItemMetadata miniMapMetadata = new VsbItemMetadata(control.MapElement.MiniMapElement);
            mainMetadata.AddChildMetadata(miniMapMetadata);

            // The toggle uses the button-specific metadata type, held through the broader
            // VsbElementMetadata type.
            VsbElementMetadata toggleMetadata = new VsbButtonElementMetadata(control.MapElement.MiniMapElement.ToggleMiniMapButton);
            toggleMetadata.DisplayText = "MiniMapToggleButton";
            miniMapMetadata.AddChildMetadata(toggleMetadata);



            VsbItemMetadata searchBarMetadata = new VsbItemMetadata(control.MapElement.SearchBarElement);
            mainMetadata.AddChildMetadata(searchBarMetadata);

            RadTextBoxElement searchTextBox = control.MapElement.SearchBarElement.SearchTextBoxElement;
            VsbItemMetadata searchTextBoxMetadata = new VsbItemMetadata(searchTextBox);
            // The recursive helper returns the metadata that is actually added, so its result
            // replaces the instance built on the line above before the display text is set.
            searchTextBoxMetadata = searchTextBoxMetadata.AddItemInfoFromElementRecursive(searchTextBox);
            searchTextBoxMetadata.DisplayText = "SearchTextBoxElement";
            searchBarMetadata.AddChildMetadata(searchTextBoxMetadata);

            VsbItemMetadata searchIconBoxMetadata = new VsbItemMetadata(control.MapElement.SearchBarElement.SearchIconElement);
            searchBarMetadata.AddChildMetadata(searchIconBoxMetadata);


            MapLegendElement mapLegendElement = control.MapElement.LegendElement;
            VsbItemMetadata legendMetadata = new VsbItemMetadata(mapLegendElement);
            mainMetadata.AddChildMetadata(legendMetadata);

            VsbItemMetadata legendTitleMetadata = new VsbItemMetadata(mapLegendElement.TitleElement);
            legendMetadata.AddChildMetadata(legendTitleMetadata);
            VsbItemMetadata legendSubtitleMetadata = new VsbItemMetadata(mapLegendElement.SubtitleElement);
            legendMetadata.AddChildMetadata(legendSubtitleMetadata);
            


            // This requires the item stack to already hold at least one child; if the first child
            // is not a MapLegendItemElement, the as-cast yields null and the ColorElement access
            // below throws.
            MapLegendItemElement legendItemElement = mapLegendElement.ItemStackElement.Children[0] as MapLegendItemElement;
            VsbItemMetadata legendItemMetadata = new VsbItemMetadata(legendItemElement);
            legendMetadata.AddChildMetadata(legendItemMetadata);

            VsbItemMetadata legendItemColorMetadata = new VsbItemMetadata(legendItemElement.ColorElement);
            legendItemMetadata.AddChildMetadata(legendItemColorMetadata);

            VsbItemMetadata legendItemTextMetadata = new VsbItemMetadata(legendItemElement.TextElement);
            legendItemMetadata.AddChildMetadata(legendItemTextMetadata);



            VsbItemMetadata scaleIndicatorMetadata = new VsbItemMetadata(control.MapElement.ScaleIndicatorElement);
            mainMetadata.AddChildMetadata(scaleIndicatorMetadata);

            MapNavigationBarElement navigationBarEelement = control.MapElement.NavigationBarElement;
            // The navigation bar is added through the recursive helper on the main node itself,
            // and its return value is not used.
            mainMetadata.AddItemInfoFromElementRecursive(navigationBarEelement);
        }
    }
}
