/*
 * Builds a RadToolbarFormControl preview with near, center and far sample items; each sample item
 * has its Tag set to "Sample". When RegisterChildInfos walks the element tree recursively,
 * AddElementInfosOverride skips every element tagged this way. The menu item is then added back
 * through its own VsbMenuItemMetadata, which also covers its child items.
 */
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbToolbarFormControlMetadata : VsbGenericControlMetadata<RadToolbarFormControl>
    {
        #region Ctor

        public VsbToolbarFormControlMetadata() 
            : base("RadToolbarFormControl")
        {
        }

        #endregion

        #region Methods

        protected override RadToolbarFormControl CreatePreviewControl()
        {
            RadToolbarFormControl toolbarFormControl = new RadToolbarFormControl
                                                           {
                                                               ShowText = true
                                                           };
            // The caption text is set through the element's CaptionTextElement.
            toolbarFormControl.ToolbarFormControlElement.CaptionTextElement.Text = "RadToolbarFormControl";
            // The menu item and its child are tagged, so the recursive walk skips them. They reach
            // the tree only through the VsbMenuItemMetadata added in RegisterChildInfos.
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
            toolbarFormControl.FarItems.Add(new RadDropDownButtonElement
                                            {
                                                Text = "Drop Down Button",
                                                Tag = "Sample"
                                            });
            return toolbarFormControl;
        }

        protected override void RegisterChildInfos(RadToolbarFormControl control)
        {
            base.RegisterChildInfos(control);

            // The help button is made visible after the recursive walk.
            this.AddItemInfoFromElementRecursive(control.ToolbarFormControlElement);
            control.ToolbarFormControlElement.HelpButton.Visibility = ElementVisibility.Visible;
            // The cast relies on NearItems[0] being the menu item, because CreatePreviewControl
            // adds it before the button. Reordering the near items breaks this cast.
            this.AddChildMetadata(new VsbMenuItemMetadata((RadMenuItem)control.NearItems[0], true));
        }

        /// <summary>
        /// Returns true without calling the base method for any element whose Tag text is exactly
        /// "Sample". Untagged elements and other tag values use the default handling.
        /// </summary>
        protected override bool AddElementInfosOverride(VsbItemMetadata info, RadElement element, bool addChildItems)
        {
            // The null check comes first because Tag is optional; ToString lets a non-string tag
            // that prints as "Sample" match too.
            if (element.Tag != null && element.Tag.ToString() == "Sample")
            {
                return true;
            }

            return base.AddElementInfosOverride(info, element, addChildItems);
        }

        #endregion
    }
}
