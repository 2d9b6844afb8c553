/*
 * Describes a ribbon gallery for the style builder. The constructor keeps the gallery, labels the
 * node and registers the in-ribbon fill and border, the popup and scroll buttons, the first
 * gallery item and the popup parts. The two public properties read the gallery's drop-down and
 * popup element on each access instead of caching them.
 */
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbRibbonGalleryElementMetadata : VsbItemMetadata
    {
        /// <summary>
        /// Assigned once in the constructor before AddChildMetadatas runs; every property and
        /// registration reads through it.
        /// </summary>
        private RadGalleryElement gallery;

        public VsbRibbonGalleryElementMetadata(RadGalleryElement gallery)
            : base(gallery)
        {
            this.gallery = gallery;
            this.DisplayText = "RibbonBarGroupGallery";
            // Must follow the field assignment, because AddChildMetadatas reads this.gallery and
            // would throw NullReferenceException on a null field.
            this.AddChildMetadatas();
        }

        #region Public members
        public RadGalleryDropDown GalleryDropDown
        {
            get
            {
                return this.gallery.GalleryDropDown;
            }
        }

        public RadGalleryPopupElement GalleryPopupElement
        {
            get
            {
                return this.gallery.GalleryPopupElement;
            }
        }

        #endregion

        #region Child metadatas
        private void AddChildMetadatas()
        {
            VsbElementMetadata fillMetadata = new VsbElementMetadata(this.gallery.InRibbonFill);
            fillMetadata.DisplayText = "GalleryFill";
            this.AddChildMetadata(fillMetadata);

            VsbElementMetadata borderMetadata = new VsbElementMetadata(this.gallery.InRibbonBorder);
            borderMetadata.DisplayText = "GalleryBorder";
            this.AddChildMetadata(borderMetadata);

            VsbItemMetadata popupButtonMetadata = this.AddItemInfoFromElement(gallery.PopupButton);
            popupButtonMetadata.DisplayText = "ShowPopupButton";

            VsbItemMetadata scrollUpButtonMetadata = this.AddItemInfoFromElement(gallery.UpButton);
            scrollUpButtonMetadata.DisplayText = "ScrollUpButton";

            VsbItemMetadata scrollDownButtonMetadata = this.AddItemInfoFromElement(gallery.DownButton);
            scrollDownButtonMetadata.DisplayText = "ScrollDownButton";

            // Only the first item, reached through the fixed path
            // Children[2].Children[0].Children[0], is registered; the as-cast gives null if that
            // element is not a RadGalleryItem.
            VsbItemMetadata galleryItemMetadata = this.AddItemInfoFromElement(gallery.Children[2].Children[0].Children[0] as RadGalleryItem);
            galleryItemMetadata.DisplayText = "GalleryItem";

            VsbItemMetadata popupMenuElementMetadata = this.AddItemInfoFromElementRecursive(gallery.GalleryPopupElement.MenuElement);
            popupMenuElementMetadata.DisplayText = "GalleryPopupMenuElement";
            // Clearing right after the recursive add keeps the menu element's own node but drops
            // the child nodes the recursive walk collected.
            popupMenuElementMetadata.ChildItemInfos.Clear();

            // The sizing grip and scroll viewer keep their full recursive subtrees, unlike the
            // menu element above.
            VsbItemMetadata sizingGripElementMetadata = this.AddItemInfoFromElementRecursive(gallery.GalleryPopupElement.SizingGrip);
            sizingGripElementMetadata.DisplayText = "GalleryPopupSizingGripElement";

            VsbItemMetadata scrollViewerMetadata = this.AddItemInfoFromElementRecursive(gallery.GalleryPopupElement.ScrollViewer);
            scrollViewerMetadata.DisplayText = "GallerScrollViewerElement";
        }
        #endregion
    }
}
