/*
 * Item metadata that adds element infos for the given item to itself when constructed.
 */
using Telerik.WinControls.Themes;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class VsbCompositeItemMetadata : VsbItemMetadata
    {
        public VsbCompositeItemMetadata(RadItem item) : base(item)
        {
            this.AddElementInfos(this, item, true);
        }
    }

}
