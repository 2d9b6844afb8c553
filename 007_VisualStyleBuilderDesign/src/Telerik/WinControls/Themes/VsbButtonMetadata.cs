/*
 * Style-builder metadata for RadButton. The preview is a button labelled "Button", the default
 * style group gains an ElementTypeGlobal registration for the button element's theme-effective
 * type, and the button element is added as child metadata.
 */
using System;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Design;
using Telerik.WinControls.Themes;
using Telerik.WinControls;

namespace Telerik.WinControls.Themes
{
	public class VsbButtonMetadata : VsbGenericControlMetadata<RadButton>
	{
		public VsbButtonMetadata()
			: base("RadButton")
		{
		}

		protected override RadButton CreatePreviewControl()
		{
			RadButton button = new RadButton();
			button.Text = "Button";
			return button;
		}

		protected override void CreateDefaultRegistrations()
		{
			base.CreateDefaultRegistrations();
			StyleGroup style = this.GetStyleBuilderRegistration();
			// Reads TypedPreviewControl, which must already be set when default registrations are
			// created.
			Type itemType = this.TypedPreviewControl.ButtonElement.GetThemeEffectiveType();
			style.Registrations.Add(new StyleRegistration(
				BuilderRegistrationType.ElementTypeGlobal.ToString(), itemType.FullName, string.Empty, string.Empty, string.Empty));
		}

		protected override void RegisterChildInfos(RadButton control)
		{
			base.RegisterChildInfos(control);
			this.AddChildMetadata(new VsbButtonElementMetadata(control.ButtonElement));
		}
	}
}
