/*
 * Describes the RadDataEntry validation panel to the style builder as a control of its own. The
 * preview panel holds a RadLabel and a standard Label. Only the panel element is registered,
 * recursively. The toolbox icon comes from RadDataEntry.
 */
using System;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    public class VsbValidationPanelMetadata : VsbGenericControlMetadata<ValidationPanel>
    {
        public VsbValidationPanelMetadata():base("RadDataEntry - ValidationPanel")
        { 
            
        }

        protected override ValidationPanel CreatePreviewControl()
        {
            ValidationPanel validationPanel = new ValidationPanel();
            RadLabel radLbl = new RadLabel();
            Label lbl = new Label();
            // Both labels dock to the top, and the last-added control docks first, so the RadLabel
            // text shows above the Label text.
            validationPanel.PanelContainer.Controls.Add(lbl);
            validationPanel.PanelContainer.Controls.Add(radLbl);
            radLbl.AutoSize = false;
            radLbl.Dock = DockStyle.Top;
            radLbl.Height = 30;
            radLbl.Padding = new System.Windows.Forms.Padding(5);
            radLbl.Text = "ValidationPanel";
            lbl.AutoSize = false;
            lbl.Dock = DockStyle.Top;
            lbl.Height = 30;
            lbl.Padding = new System.Windows.Forms.Padding(5);
            lbl.Text = "is themed separately.";

            return validationPanel;
        }

		protected override void RegisterChildInfos(ValidationPanel control)
        {
            // Only the panel element's tree is registered; the labels added in the preview are not
            // given nodes here.
            this.AddItemInfoFromElementRecursive(control.PanelElement);
        }

        protected override Type ToolboxBitmapType
        {
            // The toolbox icon comes from RadDataEntry, not from ValidationPanel.
            get { return typeof(Telerik.WinControls.UI.RadDataEntry); }
        }
    }
}
