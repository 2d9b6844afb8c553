/*
 * Describes the breadcrumb's text box editor to the style builder, with every element passing
 * through its usual metadata handling except the autocomplete suggest drop-down list.
 */
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.BreadCrumb;

namespace VisualStyleBuilder.Design
{
    public class VsbBreadCrumbTextBoxEditorMetadata : VsbItemMetadata
    {
        public VsbBreadCrumbTextBoxEditorMetadata(RadTextBoxElement item)
            : base(item)
        {

        }

        /// <summary>
        /// Returns true without calling the base for an excluded element, so it gets no metadata
        /// entry.
        /// </summary>
        protected override bool AddElementInfosOverride(VsbItemMetadata info, RadElement element, bool addChildItems)
        {
            if (!this.ShouldAddElement(element))
            {
                return true;
            }
            return base.AddElementInfosOverride(info, element, addChildItems);
        }

        private bool ShouldAddElement(RadElement element)
        {
            bool addElement = true;
            // The is test also excludes any subclass of the suggest drop-down list element.
            addElement = addElement & !(element is BreadCrumbAutoCompleteSuggestDropDownListElement);

            return addElement;
        }
    }

}
