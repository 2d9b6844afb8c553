/*
 * Builds the metadata for a 150 by 20 spin editor preview. It adds an Element style registration
 * for the spin element and registers that element's tree.
 */
using System;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes.UI;
using Telerik.WinControls.Design;
using Telerik.WinControls.Themes;
using System.Windows.Forms;
using Telerik.WinControls;
using System.Drawing;
using Telerik.WinControls.Data;

namespace VisualStyleBuilder.Design
{
	public class VsbSpinEditMetadata : VsbGenericControlMetadata<RadSpinEditor>
	{
		public VsbSpinEditMetadata() : base("RadSpinEditor")
		{
		}

		protected override RadSpinEditor CreatePreviewControl()
		{
            RadSpinEditor editor = new RadSpinEditor();
            editor.Size = new Size(150, 20);
            return editor;
		}

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup styleRegistration = this.GetStyleBuilderRegistration();
            // TypedPreviewControl is read here, so the preview must already exist when
            // registrations are created.
            Type themeEffectiveType = this.TypedPreviewControl.SpinElement.GetThemeEffectiveType();
            styleRegistration.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Element.ToString(), themeEffectiveType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadSpinEditor control)
		{
            // There is no base call here. The text box item is attached explicitly under the entry
            // returned by the recursive registration, rather than on the control metadata.
            VsbItemMetadata spinEditBase = this.AddItemInfoFromElementRecursive(control.SpinElement);
            VsbItemMetadata textElement = new VsbItemMetadata(control.SpinElement.TextBoxItem);
            spinEditBase.AddChildMetadata(textElement);
		}
	}
}
