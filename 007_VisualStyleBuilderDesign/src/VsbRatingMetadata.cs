/*
 * Creates a RadRating preview with a caption, a subcaption, a description and five items. It then
 * registers a node for the rating element with child nodes for the caption, subcaption, items
 * layout and description. Only the first item's subtree is registered, under the layout node.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbRatingMetadata: VsbGenericControlMetadata<RadRating>
    {
        public VsbRatingMetadata()
            : base("RadRating")
        {
        }

        protected override RadRating CreatePreviewControl()
        {
            RadRating rating = new RadRating();
            rating.Size = new System.Drawing.Size(500, 150);
            rating.Caption = "Caption";
            rating.Subcaption = "SubCaption";
            rating.Description = "Description Text";

            // Three plain items come first, followed by one heart item and one diamond item, so
            // Items ends up with five entries at indices 0 to 4.
            for (int i = 0; i < 3; i++)
            {
                rating.Items.Add(new RatingVisualElement());
            }

            rating.Items.Add(new RatingHeartVisualElement());
            rating.Items.Add(new RatingDiamondVisualElement());

            return rating;
        }

        protected override void RegisterChildInfos(RadRating control)
        {
            base.RegisterChildInfos(control);

            VsbItemMetadata ratingElementInfo = new VsbItemMetadata(control.RatingElement);
            AddChildMetadata(ratingElementInfo);

            VsbItemMetadata ratingCaptionElementInfo = new VsbItemMetadata(control.RatingElement.CaptionElement);
            ratingElementInfo.AddChildMetadata(ratingCaptionElementInfo);

            VsbItemMetadata subCaptionElementInfo = new VsbItemMetadata(control.RatingElement.SubCaptionElement);
            ratingElementInfo.AddChildMetadata(subCaptionElementInfo);

            VsbItemMetadata elementsLayoutInfo = new VsbItemMetadata(control.RatingElement.ElementsLayout);
            ratingElementInfo.AddChildMetadata(elementsLayoutInfo);
            // Only Items[0], a plain RatingVisualElement, is walked recursively; the heart and
            // diamond items at indices 3 and 4 get no node here.
            elementsLayoutInfo.AddItemInfoFromElementRecursive(control.RatingElement.Items[0]);

            VsbItemMetadata descriptionElementInfo = new VsbItemMetadata(control.RatingElement.DescriptionElement);
            ratingElementInfo.AddChildMetadata(descriptionElementInfo);
           
        }

    }
}
