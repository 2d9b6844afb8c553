/*
 * A metadata node for a radio button element. It adds child nodes for the element's fill, border
 * and text, then for its radiomark and radio primitive, which are located by type among its
 * descendants.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls.Primitives;
    using Telerik.WinControls.Styles;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;

    /// <summary>
    /// Impelements <see cref="VsbItemMetadata"/> for the <see cref="RadRadioButtonElement"/>
    /// </summary>
    public class VsbRadioButtonElementMetadata : VsbItemMetadata
    {
        public VsbRadioButtonElementMetadata(RadRadioButtonElement item)
            : base(item)
        {
            this.AddChildMetadata(new VsbElementMetadata(item.ButtonFillElement));
            this.AddChildMetadata(new VsbElementMetadata(item.BorderElement));
            this.AddChildMetadata(new VsbElementMetadata(item.TextElement));

            // The radiomark is found by searching descendants by type rather than through a
            // property.
            var radiomarkMetadata = new VsbElementMetadata(item.FindDescendant<RadRadiomark>());
            // Only the radiomark node is marked as able to have a child selector.
            radiomarkMetadata.CanHaveChildSelector = true;
            this.AddChildMetadata(radiomarkMetadata);
            this.AddChildMetadata(new VsbElementMetadata(item.FindDescendant<RadioPrimitive>()));
        }
    }
}
