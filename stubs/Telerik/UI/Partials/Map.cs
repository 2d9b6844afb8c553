// Stand-in for the map legend of Telerik.WinControls.UI: a title, a subtitle and a stack of items
// (a color swatch and a text each) built from the legend info provider when it is set.
using System.Collections.Generic;
using System.Drawing;

namespace Telerik.WinControls.UI
{
    public partial class MapLegendElement : LightVisualElement
    {
        private ILegendInfoProvider legendInfoProvider;

        public MapLegendElement()
        {
            this.TitleElement = this.AddPart(new LightVisualElement());
            this.SubtitleElement = this.AddPart(new LightVisualElement());
            this.ItemStackElement = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement TitleElement { get; }

        public LightVisualElement SubtitleElement { get; }

        /// <summary>The element holding one MapLegendItemElement per legend item.</summary>
        public LightVisualElement ItemStackElement { get; }

        public ILegendInfoProvider LegendInfoProvider
        {
            get { return this.legendInfoProvider; }
            set
            {
                this.legendInfoProvider = value;
                this.ItemStackElement.Children.Clear();
                if (value == null)
                {
                    return;
                }

                foreach (KeyValuePair<string, Color> item in value.LegendItems)
                {
                    MapLegendItemElement element = new MapLegendItemElement();
                    element.ColorElement.BackColor = item.Value;
                    element.TextElement.Text = item.Key;
                    this.ItemStackElement.Children.Add(element);
                }
            }
        }
    }
}
