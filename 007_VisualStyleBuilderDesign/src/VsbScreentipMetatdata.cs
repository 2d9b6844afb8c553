/*
 * Gives the style builder a RadOffice2007ScreenTip preview with every label filled in and the
 * footer shown. It adds a default registration for the screen tip element's type and one child
 * metadata entry for that element.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    class VsbScreentipMetatdata : VsbGenericControlMetadata<RadOffice2007ScreenTip>
    {
        public VsbScreentipMetatdata()
            : base("RadOffice2007ScreenTip")
        {

        }

        protected override RadOffice2007ScreenTip CreatePreviewControl()
        {
            var previewControl = new RadOffice2007ScreenTip();
            previewControl.Text = "RadOffice2007ScreenTip";
            // The label lines below require the screen tip element to be a
            // RadOffice2007ScreenTipElement. If it is not, the as-cast yields null and the next
            // line throws.
            var element = previewControl.ScreenTipElement as RadOffice2007ScreenTipElement;
            element.MainTextLabel.Text = "Main Label Text";
            element.CaptionLabel.Text = "Caption Label Text";
            element.FooterTextLabel.Text = "Footer Text";
            element.FooterVisible = true;
            element.FooterLine.Visibility = ElementVisibility.Visible;
            return previewControl;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            // Runs after the base defaults and adds one element-type-default registration to them.
            // It is keyed by the full name of the screen tip element's effective theme type.
            var style = this.GetStyleBuilderRegistration();
            var type = this.TypedPreviewControl.ScreenTipElement.GetThemeEffectiveType();
            style.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementTypeDefault.ToString(), type.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadOffice2007ScreenTip control)
        {
            base.RegisterChildInfos(control);
            // The screen tip element is added after the base class has registered its own child
            // infos.
            this.AddChildMetadata(new VsbScreentipElementMetatdata(control.ScreenTipElement));
        }
    }
}
