/*
 * Builds a RadToolbarForm preview that hosts a RadToolbarFormControl with the same tagged sample
 * items used for the standalone toolbar form control. The form is made non-top-level, sized and
 * shown, so it can sit inside another control. RegisterChildInfos adds item metadata by walking
 * the form element's tree recursively.
 */
using System.Drawing;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbToolbarFormMetadata : VsbGenericControlMetadata<RadToolbarForm>
    {
        #region Ctor

        public VsbToolbarFormMetadata()
            : base("RadToolbarForm")
        {
        }

        #endregion

        #region Methods

        protected override RadToolbarForm CreatePreviewControl()
        {
            RadToolbarForm radToolbarForm = new RadToolbarForm();
            RadToolbarFormControl toolbarFormControl = new RadToolbarFormControl();
            // Sample items are created in the same order as in the standalone toolbar preview:
            // menu item with child, button, label, text box, then drop-down button.
            RadToolbarFormMenuItem toolbarFormMenuItem = new RadToolbarFormMenuItem
            {
                Text = "MenuItem 1",
                Tag = "Sample"
            };
            toolbarFormMenuItem.Items.Add(new RadMenuItem
            {
                Text = "Child 1",
                Tag = "Sample"
            });
            toolbarFormControl.NearItems.Add(toolbarFormMenuItem);
            toolbarFormControl.NearItems.Add(new RadButtonElement
            {
                Text = "Button 1",
                Tag = "Sample"
            });
            toolbarFormControl.CenterItems.Add(new RadLabelElement
            {
                Text = "Label 1",
                Tag = "Sample"
            });
            toolbarFormControl.CenterItems.Add(new RadToolbarFormTextBoxElement
            {
                Text = "Text 1",
                Tag = "Sample"
            });
            toolbarFormControl.FarItems.Add(new RadDropDownButtonElement()
            {
                Text = "Drop Down Button",
                Tag = "Sample"
            });
            radToolbarForm.Text = "RadToolbarForm";
            // Aero is turned off for the preview form.
            radToolbarForm.AllowAero = false;
            radToolbarForm.Controls.Add(toolbarFormControl);
            // A WinForms form must have TopLevel set to false before it can be added as a child of
            // another control; Show then makes it visible inside its host.
            radToolbarForm.TopLevel = false;
            radToolbarForm.Size = new Size(800, 600);
            radToolbarForm.ShowText = true;
            radToolbarForm.Show();
            return radToolbarForm;
        }

        protected override void RegisterChildInfos(RadToolbarForm control)
        {
            base.RegisterChildInfos(control);
            
            // Only the form element is walked here; the hosted toolbar form control is reached
            // only if it lies inside that element tree.
            this.AddItemInfoFromElementRecursive(control.FormElement);
        }

        #endregion
    }
}
