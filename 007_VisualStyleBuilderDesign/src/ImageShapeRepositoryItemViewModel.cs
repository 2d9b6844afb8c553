using System.Drawing;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Represents an element, which has no visible part, but has defined BackgroundShape
    /// </summary>
    public class ImageShapeRepositoryItemViewModel : RepositoryItemViewModelBase
    {
        #region Private fields

        private RadElement element;
        #endregion

        #region Constructors and initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageShapeRepositoryItemViewModel" /> class.
        /// </summary>
        /// <param name="viewModel">Parent view model.</param>
        public ImageShapeRepositoryItemViewModel(ThemeViewModel viewModel)
                        : base(viewModel)
        {
            this.CreateElement();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageShapeRepositoryItemViewModel" /> class.
        /// </summary>
        /// <param name="viewModel">Parent view model.</param>
        /// <param name="xmlItem">Base object description from the theme.</param>
        public ImageShapeRepositoryItemViewModel(ThemeViewModel viewModel, Telerik.WinControls.StyleRepository xmlItem)
                        : base(viewModel, xmlItem)
        {
            this.CreateElement();
        }

        /// <summary>
        /// A new element has no background shape, so an image shape is attached for the repository
        /// settings to configure.
        /// </summary>
        private void CreateElement()
        {
            this.element = new RadElement();
            this.element.BackgroundShape = new RadImageShape();
        }
        #endregion

        #region Properties

        ///<summary>
        ///Gets the element that holds the image shape used for the preview
        ///</summary>
        public RadElement VisualElement
        {
            get
            {
                return this.element;
            }
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Creates the preview.
        /// </summary>
        /// <param name="previewSize">Size of the preview.</param>
        /// <returns>
        /// The created preview.
        /// </returns>
        protected override Bitmap CreatePreview(Size previewSize)
        {
            Bitmap result = new Bitmap(previewSize.Width, previewSize.Height);
            Graphics g = Graphics.FromImage(result);

            // Repository settings are applied before painting, so the preview reflects the current
            // item values, including the shape image.
            this.ApplyRepositoryItemSettings(this.element, true);
            // Applying the settings can replace or clear the shape, so it is checked again here.
            // If there is no shape, the result is a blank bitmap.
            if (this.element.BackgroundShape != null)
            {
                this.element.BackgroundShape.Paint(g, new RectangleF(PointF.Empty, previewSize));
            }

            g.Dispose();
            return result;
        }
        #endregion
    }
}
