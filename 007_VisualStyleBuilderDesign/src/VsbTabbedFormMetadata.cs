/*
 * Supplies a RadTabbedForm preview holding one tab and exposes the form's element tree for
 * styling: CreatePreviewControl builds the form, and RegisterChildInfos adds the base entries and
 * then entries walked recursively from FormElement.
 */
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbTabbedFormMetadata : VsbGenericControlMetadata<RadTabbedForm>
    {
        public VsbTabbedFormMetadata()
            : base("RadTabbedForm")
        {
        }

        protected override RadTabbedForm CreatePreviewControl()
        {
            RadTabbedForm previewForm = new RadTabbedForm();
            RadTabbedFormControl previewControl = new RadTabbedFormControl();
            RadTabbedFormControlTab tab = new RadTabbedFormControlTab("Tab 1");
            previewControl.Tabs.Add(tab);

            previewForm.Text = "RadTabbedForm";
            previewForm.AllowAero = false;
            previewForm.Controls.Add(previewControl);
            // With TopLevel off, the form can sit inside another control, and Show is still needed
            // because a form stays hidden until it is shown.
            previewForm.TopLevel = false;
            previewForm.Show();

            return previewForm;
        }

        protected override void RegisterChildInfos(RadTabbedForm control)
        {
            base.RegisterChildInfos(control);

            this.AddItemInfoFromElementRecursive(control.FormElement);
        }
    }
}
