/*
 * Describes the Office 2007 style screen tip for the style builder. CreatePreviewControl builds a
 * tip with its caption, main text and footer filled in, and makes the footer and its line visible.
 * CreateDefaultRegistrations adds a registration keyed to the tip element's theme type.
 * RegisterChildInfos hands the tip element to VsbScreentipElementMetatdata, which lists the
 * element's parts by their child positions.
 */
using System;

using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    class VsbScreentipElementMetatdata : VsbItemMetadata
    {
        public VsbScreentipElementMetatdata(RadScreenTipElement element)
            : base(element)
        {
            // Children are picked by index, so the element must have at least three children and
            // its third child at least four. The first three are registered in the order 1, 0, 2,
            // and the four children of child 2 follow at the same level.
            var children = element.Children;
            this.AddChildMetadata(new VsbElementMetadata(children[1]));
            this.AddChildMetadata(new VsbElementMetadata(children[0]));
            this.AddChildMetadata(new VsbElementMetadata(children[2]));


            this.AddChildMetadata(new VsbElementMetadata(children[2].Children[0]));
            this.AddChildMetadata(new VsbElementMetadata(children[2].Children[1]));
            this.AddChildMetadata(new VsbElementMetadata(children[2].Children[2]));
            this.AddChildMetadata(new VsbElementMetadata(children[2].Children[3]));
        }
    }

    class VsbScreentipMetadata : VsbGenericControlMetadata<RadOffice2007ScreenTip>
    {
        public VsbScreentipMetadata()
            : base("RadOffice2007ScreenTip")
        {
        }

        protected override RadOffice2007ScreenTip CreatePreviewControl()
        {
            RadOffice2007ScreenTip screenTip = new RadOffice2007ScreenTip() { Text = "RadOffice2007ScreenTip" };
            // The as cast gives null if the element is not the Office 2007 kind, and the next line
            // would then throw.
            RadOffice2007ScreenTipElement element = screenTip.ScreenTipElement as RadOffice2007ScreenTipElement;

            element.MainTextLabel.Text = "Main Label Text";
            element.CaptionLabel.Text = "Caption Label Text";
            element.FooterTextLabel.Text = "Footer Text";

            element.FooterVisible = true;
            element.FooterLine.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            return screenTip;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            // Adds an element-type default registration keyed to the element's theme type, so the
            // element is styled by its type's default styles.
            StyleGroup group = this.GetStyleBuilderRegistration();
            Type backProviderType = this.TypedPreviewControl.ScreenTipElement.GetThemeEffectiveType();
            group.Registrations.Add(new StyleRegistration(
                BuilderRegistrationType.ElementTypeDefault.ToString(),
                backProviderType.FullName,
                string.Empty,
                string.Empty,
                string.Empty));
        }

        protected override void RegisterChildInfos(RadOffice2007ScreenTip control)
        {
            base.RegisterChildInfos(control);

            this.AddChildMetadata(new VsbScreentipElementMetatdata(control.ScreenTipElement));   
        }
    }
}
