/*
 * Hosts one RadRichTextBoxElement as the control's root child. The element is created when the
 * control builds its element tree and is exposed through a settable property.
 */
using System.Windows.Forms;
using Telerik.WinControls.Styles;
#region USING_STATEMENTS
using Telerik.WinControls.Commands;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;
#endregion

namespace Telerik.WinControls.RichTextBox
{
    internal class RadRichTextBox : RadControl
    {        
        /// <summary>
        /// Null until CreateChildItems runs; assigning through the property does not add the new
        /// element to the tree.
        /// </summary>
        private RadRichTextBoxElement element;
        public RadRichTextBoxElement RichTextBoxElement
        {
            get
            {
                return element;
            }
            set
            {
                element = value;
            }
        }

        /// <summary>
        /// Creates the child items.
        /// </summary>
        /// <param name="parent">The parent.</param>
        protected override void CreateChildItems(RadElement parent)
        {
            element = new RadRichTextBoxElement();
            parent.Children.Add(element);
        }
    }
}
