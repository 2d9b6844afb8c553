/*
 * Repository item view model that previews a layout item as a sample picture shown in an
 * ImagePrimitive. The static constructor loads the picture once from an embedded resource, and
 * every instance shares it. Each constructor builds the primitive, which VisualElement exposes and
 * CreatePreview renders.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{
	public class LayoutRepositoryItemViewModel : RepositoryItemViewModelBase
    {
        private ImagePrimitive image;
        /// <summary>
        /// Shared by all instances and set only by the static constructor.
        /// </summary>
        private static Image SampleImage;

        static LayoutRepositoryItemViewModel()
        {
            SampleImage = ResourceHelper.ImageFromResource(typeof(LayoutRepositoryItemViewModel), "VisualStyleBuilder.Design.Resources.LayoutRepItemPreviewSmall.png");
        }

        public LayoutRepositoryItemViewModel(ThemeViewModel viewModel) : base(viewModel)
        {
            // Run from both constructors, so VisualElement is never null once an instance exists.
            this.CreateImage();
        }

        public LayoutRepositoryItemViewModel(ThemeViewModel viewModel, StyleRepository xmlItem) : base(viewModel, xmlItem)
        {
            this.CreateImage();
        }

        private void CreateImage()
        {
            this.image = new ImagePrimitive();
            this.image.ImageLayout = ImageLayout.Zoom;
            this.image.Image = SampleImage;
        }

        public ImagePrimitive VisualElement
        {
            get
            {
                return this.image;
            }
        }

        protected override Bitmap CreatePreview(Size previewSize)
        {
            this.ApplyRepositoryItemSettings(this.image, true);

            // Set again after the repository settings are applied, so the preview shows the sample
            // image zoomed whatever those settings hold.
            this.image.ImageLayout = ImageLayout.Zoom;
            this.image.Image = SampleImage;
            
            return PreviewHelper.GetPreviewImageForElementWithoutParent(this.image, previewSize);
        }
    }
}
