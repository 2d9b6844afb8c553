// Stand-in for the Office-style screen tip element of Telerik.WinControls.UI: a fill and a border
// behind a stack of caption, main text, footer line and footer text; the footer parts show only
// when the footer is on.
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public partial class RadOffice2007ScreenTipElement : RadScreenTipElement
    {
        private bool footerVisible;

        public RadOffice2007ScreenTipElement()
        {
            this.AddPart(new FillPrimitive());
            this.AddPart(new BorderPrimitive());
            this.ContentLayout = this.AddPart(new StackLayoutPanel());
            this.CaptionLabel = this.ContentLayout.AddPart(new LightVisualElement());
            this.MainTextLabel = this.ContentLayout.AddPart(new LightVisualElement());
            this.FooterLine = this.ContentLayout.AddPart(new LightVisualElement { Visibility = ElementVisibility.Collapsed });
            this.FooterTextLabel = this.ContentLayout.AddPart(new LightVisualElement { Visibility = ElementVisibility.Collapsed });
        }

        /// <summary>The stack holding the caption, main text and footer parts.</summary>
        public StackLayoutPanel ContentLayout { get; }

        public LightVisualElement CaptionLabel { get; }

        public LightVisualElement MainTextLabel { get; }

        public LightVisualElement FooterLine { get; }

        public LightVisualElement FooterTextLabel { get; }

        public bool FooterVisible
        {
            get { return this.footerVisible; }
            set
            {
                this.footerVisible = value;
                ElementVisibility visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed;
                this.FooterLine.Visibility = visibility;
                this.FooterTextLabel.Visibility = visibility;
            }
        }
    }
}
