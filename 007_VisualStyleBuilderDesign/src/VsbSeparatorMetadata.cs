/*
 * Builds the metadata for a separator preview. It adds one entry for the separator element, with
 * its two line elements as named children, and a single control-type style registration.
 */
using Telerik.WinControls.UI;
using Telerik.WinControls.Design;
using Telerik.WinControls.Themes.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls;
using Telerik.WinControls.Localization;
using Telerik.WinControls.Data;

namespace VisualStyleBuilder.Design
{
	public class VsbSeparatorMetadata : VsbGenericControlMetadata<RadSeparator>
	{
		public VsbSeparatorMetadata()
			: base("RadSeparator")
		{
			this.StyleRelatedElementType = typeof(SeparatorElement);
		}
		protected override void CreateDefaultRegistrations()
		{
			// There is no base call: a fresh StyleGroup is built, so this override adds only this
			// Control registration. It is keyed to the SeparatorElement type name and the preview
			// theme class name.
			StyleGroup styleRegistration = new StyleGroup();
			styleRegistration.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Control.ToString(),
				typeof(SeparatorElement).FullName, PreviewTreeHandler.ThemeClassName, string.Empty, string.Empty));
			this.AddStyleBuilderRegistration(styleRegistration);
		}

		protected override RadSeparator CreatePreviewControl()
		{
			RadSeparator separator = new RadSeparator();
			return separator;
		}

		protected override void RegisterChildInfos(RadSeparator control)
		{
            base.RegisterChildInfos(control);

            // Line1 and Line2 are nested under the separator element's entry rather than added
            // directly to the control metadata.
            VsbItemMetadata item = new VsbItemMetadata(control.SeparatorElement);

            VsbElementMetadata meta = new VsbElementMetadata(control.SeparatorElement.Line1);
            meta.DisplayText = "Line1";
            item.AddChildMetadata(meta);

            meta = new VsbElementMetadata(control.SeparatorElement.Line2);
            meta.DisplayText = "Line2";
            item.AddChildMetadata(meta);

            this.AddChildMetadata(item);
		}
	}
}
