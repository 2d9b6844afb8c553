/*
 * Builds a RadRibbonForm preview holding a top-docked ribbon bar and registers the form element's
 * whole subtree directly on this metadata.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbRibbonFormMetadata : VsbGenericControlMetadata<RadRibbonForm>
    {
        public VsbRibbonFormMetadata():
            base("RadRibbonForm")
        {
        }

        protected override RadRibbonForm CreatePreviewControl()
        {
            RadRibbonForm form = new RadRibbonForm();

            RadRibbonBar ribbonBar = new RadRibbonBar();
            ribbonBar.Dock = DockStyle.Top;

            form.Text = "RadRibbonForm";
            form.AllowAero = false;
            form.Controls.Add(ribbonBar);

            form.Size = new System.Drawing.Size(400, 400);
            // WinForms lets a Form be added to another control's Controls only when TopLevel is
            // false, so this setting allows the preview to be hosted inside another control.
            form.TopLevel = false;

            // Show is called before returning, so the form is already visible when the caller
            // receives it.
            form.Show();

            return form;
        }

        protected override void RegisterChildInfos(RadRibbonForm control)
        {
            base.RegisterChildInfos(control);
            AddItemInfoFromElementRecursive(control.FormElement);
        }
    }
}
