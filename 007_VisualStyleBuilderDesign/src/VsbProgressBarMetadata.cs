/*
 * Supplies RadProgressBar preview metadata. The preview bar has two values set and a fixed size,
 * and the progress bar element is registered by theme-effective type. A progress bar element node
 * gets display-named children for the two indicators and the text element.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbProgressBarMetadata : VsbGenericControlMetadata<RadProgressBar>
    {
        public VsbProgressBarMetadata()
            : base("RadProgressBar") { }

        protected override RadProgressBar CreatePreviewControl()
        {
            // Both Value1 (45) and Value2 (65) are set, so both indicators show in the preview and
            // can be picked out as separate nodes.
            return new RadProgressBar() { Value1 = 45, Value2 = 65, Size = new System.Drawing.Size(200, 20) };
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            var control = this.GetStyleBuilderRegistration();
            System.Type elementType = TypedPreviewControl.ProgressBarElement.GetThemeEffectiveType();
            control.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementRegistration.ToString(), elementType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadProgressBar control)
        {
            base.RegisterChildInfos(control);

            // The element node is filled with all its children first and added to this metadata
            // only at the end.
            var toAdd = new VsbItemMetadata(control.ProgressBarElement);

            var indicatorMetadata = new VsbItemMetadata(control.ProgressBarElement.IndicatorElement1);
            indicatorMetadata.DisplayText = "IndicatorElement1";
            toAdd.AddChildMetadata(indicatorMetadata);

            // The variable is reused; the first indicator node has already been added, so this
            // only replaces the local reference.
            indicatorMetadata = new VsbItemMetadata(control.ProgressBarElement.IndicatorElement2);
            indicatorMetadata.DisplayText = "IndicatorElement2";
            toAdd.AddChildMetadata(indicatorMetadata);

            var textMetadata = new VsbItemMetadata(control.ProgressBarElement.TextElement);
            textMetadata.DisplayText = "TextElement";
            toAdd.AddChildMetadata(textMetadata);

            this.AddChildMetadata(toAdd);

        }
    }
}
