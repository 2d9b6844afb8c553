/*
 * Describes RadDateTimePicker to the style builder. It has an extra action that switches the
 * preview to its spin-editor view. The default tree registers the picker element recursively,
 * renames a nested text box node and adds the text box item under it. The action rebuilds that
 * default tree, turns on up-down and check box display, and appends the spin-edit behavior's
 * content layout. Resetting the control turns up-down mode back off before the base reset.
 */
using System;
using Telerik.WinControls.UI;
using System.Drawing;
using Telerik.WinControls.Themes;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class VsbDateTimePickerMetadata : VsbGenericControlMetadata<RadDateTimePicker>
    {
        public VsbDateTimePickerMetadata()
            : base("RadDateTimePicker")
        {
            // Registers the action with its execute handler and its init handler, which decides
            // whether it is enabled.
            this.AddActionItem("Show SpinEditor View", SwitchToSpinEditorView, InitSpinEditorView);
        }

        private void InitSpinEditorView(object sender, MetadataActionEventArgs args)
        {
            // The action is enabled only while ShowUpDown is false, so it can't be applied to a
            // picker already in spin-editor view.
            args.UIProperties.IsEnabled = !((RadDateTimePicker)(object)this.ControlMetadata.PreviewControl).ShowUpDown;
        }

        private void SwitchToSpinEditorView(object sender, MetadataActionEventArgs args)
        {
            // Rebuilding the default tree first means the content layout is added on top of a
            // fresh tree rather than a previous one.
            this.CreateDefaultControlMetadataTree();
            RadDateTimePicker picker = (RadDateTimePicker)(object)this.ControlMetadata.PreviewControl;
            picker.ShowUpDown = true;
            picker.ShowCheckBox = true;

            // Expects setting ShowUpDown to have made the current behavior a
            // RadDateTimePickerSpinEdit; the explicit cast throws InvalidCastException otherwise.
            RadDateTimePickerSpinEdit spinEditBehavior = (RadDateTimePickerSpinEdit)(object)picker.DateTimePickerElement.CurrentBehavior;
            this.AddItemInfoFromElementRecursive(spinEditBehavior.ContentLayout);
        }
		
		 protected override void ResetControlState(object sender, MetadataActionEventArgs e)
        {
            ((RadDateTimePicker)(object)this.ControlMetadata.PreviewControl).ShowUpDown = false;
            // The preview leaves up-down mode before the base reset runs.
            base.ResetControlState(sender, e);
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            Telerik.WinControls.StyleGroup currentStyleGroup = GetStyleBuilderRegistration();
            Type buttonType = this.TypedPreviewControl.DateTimePickerElement.GetThemeEffectiveType();
            currentStyleGroup.Registrations.Add(new Telerik.WinControls.StyleRegistration(BuilderRegistrationType.ItemStyle.ToString(), buttonType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override RadDateTimePicker CreatePreviewControl()
        {
            return new RadDateTimePicker()
            {
                Size = new Size(300, 20)
            };
        }

		protected override void RegisterChildInfos(RadDateTimePicker control)
        {
            VsbItemMetadata tableInfo = this.AddItemInfoFromElementRecursive(control.DateTimePickerElement);
            // Takes the first child of the element's first child and renames it; the chain assumes
            // both levels have an item at index 0.
            VsbItemMetadata textBoxTableInfo = tableInfo.GetChildMetadata<VsbItemMetadata>(0).GetChildMetadata<VsbItemMetadata>(0);
            textBoxTableInfo.DisplayText = "RadDateTimePickerTextBoxElement";
            textBoxTableInfo.GetChildMetadata<VsbElementMetadata>(0).DisplayText = "RadDateTimePickerTextBoxElement";
            // The inner text box item is added to that node on its own, using the non-recursive
            // call.
            textBoxTableInfo.AddItemInfoFromElement(control.DateTimePickerElement.TextBoxElement.TextBoxItem);
        }
    }
}
