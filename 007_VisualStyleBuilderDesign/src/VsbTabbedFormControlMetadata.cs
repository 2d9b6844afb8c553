/*
 * Builds a RadTabbedFormControl preview with a caption, two tabs and a button in each side
 * container, with tab dragging turned off. RegisterChildInfos adds item metadata for the whole
 * TabbedFormControlElement tree, then shows the caption's help button.
 */
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbTabbedFormControlMetadata : VsbGenericControlMetadata<RadTabbedFormControl>
    {
        #region  Ctor

        public VsbTabbedFormControlMetadata()
            : base("RadTabbedFormControl")
        {
        }

        #endregion

        #region  Methods

        protected override RadTabbedFormControl CreatePreviewControl()
        {
            RadTabbedFormControl tabbedFormControl = new RadTabbedFormControl();
            tabbedFormControl.TabbedFormControlElement.CaptionTextElement.Text = "RadTabbedFormControl";
            // Turning dragging off keeps the sample tabs in their set order.
            tabbedFormControl.ItemDragMode = TabItemDragMode.None;

            tabbedFormControl.Tabs.Add(new RadTabbedFormControlTab("Tab 1"));
            tabbedFormControl.Tabs.Add(new RadTabbedFormControlTab("Tab 2"));

            tabbedFormControl.LeftItemsContainer.Items.Add(new RadButtonElement() { Text = "Btn 1" });
            tabbedFormControl.RightItemsContainer.Items.Add(new RadButtonElement() { Text = "Btn 2" });
            return tabbedFormControl;
        }

        protected override void RegisterChildInfos(RadTabbedFormControl control)
        {
            base.RegisterChildInfos(control);

            // Walks the element tree recursively. The help button is shown only after this walk.
            this.AddItemInfoFromElementRecursive(control.TabbedFormControlElement);
            control.TabbedFormControlElement.TabbedFormCaption.HelpButton.Visibility = ElementVisibility.Visible;
        }

        #endregion
    }
}
