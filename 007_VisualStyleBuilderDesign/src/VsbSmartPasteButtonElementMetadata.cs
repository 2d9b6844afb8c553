/*
 * Builds metadata for a RadSmartPasteButtonElement by adding its children as child metadata in a
 * fixed order: the second child, then the first, then the third, then up to three children of the
 * first child.
 */
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbSmartPasteButtonElementMetadata : VsbItemMetadata
    {
        public VsbSmartPasteButtonElementMetadata(RadSmartPasteButtonElement element) : base(element)
        {
            var elementChildren = element.Children;

            // Each index is guarded by a Count check, so missing children are skipped. With two
            // children, for example, only indices 1 and 0 are added.
            if (elementChildren.Count > 1)
            {
                this.AddChildMetadata(new VsbElementMetadata(elementChildren[1]));
            }

            if (elementChildren.Count > 0)
            {
                this.AddChildMetadata(new VsbElementMetadata(elementChildren[0]));
            }

            if (elementChildren.Count > 2)
            {
                this.AddChildMetadata(new VsbElementMetadata(elementChildren[2]));
            }

            if (elementChildren.Count > 0)
            {
                // These grandchildren are read only when a first child exists, and they are added
                // after all the direct children.
                var textButtonElementChildreb = elementChildren[0].Children;

                if (textButtonElementChildreb.Count > 0)
                {
                    this.AddChildMetadata(new VsbElementMetadata(textButtonElementChildreb[0]));
                }

                if (textButtonElementChildreb.Count > 1)
                {
                    this.AddChildMetadata(new VsbElementMetadata(textButtonElementChildreb[1]));
                }

                if (textButtonElementChildreb.Count > 2)
                {
                    this.AddChildMetadata(new VsbElementMetadata(textButtonElementChildreb[2]));
                }
            }
        }
    }
}
