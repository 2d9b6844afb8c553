using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI.VisualElementTree;
using System;
using Telerik.WinControls;
using System.Windows.Forms;


namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Represents visualization of RadDropDownList's item tree for Visual StyleBuilder's preview tree.
    /// </summary>
    public class VsbDropDownListMetadata : VsbGenericControlMetadata<RadDropDownList>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VsbDropDownListMetadata"/> class.
        /// </summary>
        public VsbDropDownListMetadata() : base("RadDropDownList")
        {

        }

        /// <summary>
        /// Creates and configures an instance of RadDropDownList.
        /// </summary>
        protected override RadDropDownList CreatePreviewControl()
        {
            RadDropDownList ddl = new RadDropDownList();
            // Adds 20 items, "Item 1" through "Item 20", so the popup has enough rows to scroll.
            for (int i = 1; i < 21; i++)
            {
                RadListDataItem item = new RadListDataItem("Item "+i.ToString());
                ddl.Items.Add(item);
            }
            // The element trees of both the control and its popup are loaded here so their
            // elements exist before child infos and registrations read them.
            ddl.LoadElementTree();
            ddl.DropDownListElement.Popup.LoadElementTree();
            ddl.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
            return ddl;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            // Each call fetches the group again, and each group gets one storable registration:
            // the list element type first, then the text box type.
            var group = this.GetStyleBuilderRegistration();

            Type type = this.TypedPreviewControl.DropDownListElement.GetThemeEffectiveType();
            group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Storable.ToString(), type.FullName,
                                                          String.Empty, String.Empty, String.Empty));

            group = this.GetStyleBuilderRegistration();
            type =  this.TypedPreviewControl.DropDownListElement.TextBox.GetThemeEffectiveType();
            group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Storable.ToString(), type.FullName,
                                                         String.Empty, String.Empty, String.Empty));
        }
        /// <summary>
        /// Returns the popup container as a control that defines the
        /// theme for the element owned by the drop down list, if such an element
        /// is known.
        /// </summary>
        public override Control GetTreeHandlerByTypeRecursively(string typeName)
        {
            RadDropDownList ddl = this.PreviewControl as RadDropDownList;
            // The popup form is a separate control, so its theme class name is matched here before
            // the normal recursive search runs.
            if (typeName == ddl.DropDownListElement.PopupForm.ThemeClassName)
            {
                return ddl.DropDownListElement.PopupForm;
            }
            return base.GetTreeHandlerByTypeRecursively(typeName);
        }

        /// <summary>
        /// Indicates that children are build in order not to harm referebces.
        /// </summary>
        protected override void RegisterChildInfos(RadDropDownList control)
        {
            // Only the element tree under DropDownListElement is added, because
            // base.RegisterChildInfos is not called here.
            base.AddItemInfoFromElementRecursive(control.DropDownListElement);
        }

        private bool MatchListBoxItemTextPrimitive(RadElement element)
        {
            return (element.Class == "ListBoxItemText");
        }

        /// <summary>
        /// Resets the preview element style settings.
        /// </summary>
        public override void ResetPreviewControlStyleSettings()
        {
            base.ResetPreviewControlStyleSettings();
            (((PreviewControl as RadDropDownList).DropDownListElement.PopupForm).RootElement).ResetStyleSettings(true);
        }
    }
}
