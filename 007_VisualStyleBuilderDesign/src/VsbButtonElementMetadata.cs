/*
 * Describes a button element as one node with five flat children, taken by position: children 1, 0
 * and 2, then the first two children of child 1.
 */
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbButtonElementMetadata : VsbItemMetadata
    {
        #region Construction
        public VsbButtonElementMetadata(RadButtonElement element)
            : base(element)
        {
            RadElementCollection children = element.Children;

            // Child 1 is added before child 0, and that sets the order in which the entries
            // appear.
            this.AddChildMetadata(new VsbElementMetadata(children[1]));
            this.AddChildMetadata(new VsbElementMetadata(children[0]));
            this.AddChildMetadata(new VsbElementMetadata(children[2]));
            this.AddChildMetadata(new VsbElementMetadata(children[1].Children[0]));
            this.AddChildMetadata(new VsbElementMetadata(children[1].Children[1]));
        }
        #endregion
    }
}
