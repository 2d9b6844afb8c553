using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;


namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Represents visualization of RadLabelElement's elements for Visual StyleBuilder's preview tree.
    /// </summary>
    public class VsbLabelElementMetadata : Telerik.WinControls.Themes.VsbItemMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VsbLabelElementMetadata"/> class.
        /// </summary>
        public VsbLabelElementMetadata(RadLabelElement item) : base(item)
        {
            var children = item.Children;
            // Children are taken by fixed position, so the label element's child layout must match
            // these indexes: two direct children, then two children of the third.
            this.AddChildMetadata(new VsbElementMetadata(children[0]));
            this.AddChildMetadata(new VsbElementMetadata(children[1]));
            this.AddChildMetadata(new VsbElementMetadata(children[2].Children[0]));
            this.AddChildMetadata(new VsbElementMetadata(children[2].Children[1]));
        }
    }
}
