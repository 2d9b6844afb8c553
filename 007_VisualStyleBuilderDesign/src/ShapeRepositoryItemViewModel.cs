/*
 * Repository item view model for a shape item, backed by one BorderPrimitive that each constructor
 * creates. CreatePreview applies the item's settings to that border and renders it on its own at
 * the requested size.
 */
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{   
    public class ShapeRepositoryItemViewModel : RepositoryItemViewModelBase
    {
        private BorderPrimitive border;

        public ShapeRepositoryItemViewModel(ThemeViewModel viewModel) : base(viewModel)
        {
            this.border = new BorderPrimitive();
        }

        public ShapeRepositoryItemViewModel(ThemeViewModel viewModel, StyleRepository xmlItem)
            : base(viewModel, xmlItem)
        {
            this.border = new BorderPrimitive();
        }
                
        public BorderPrimitive VisualElement
        {
            get
            {
                return this.border;
            }
        }

        protected override Bitmap CreatePreview(Size previewSize)
        {
            // This is the same border that VisualElement returns, so the applied settings stay on
            // it after the preview.
            this.ApplyRepositoryItemSettings(this.border, true);
            return PreviewHelper.GetPreviewImageForElementWithoutParent(this.border, previewSize);
        }
    }
}
