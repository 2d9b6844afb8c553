/*
 * Labels a quick access toolbar node and gives it two element child nodes: one for the toolbar
 * itself and one for its child at index 1.
 */
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbRibbonBarQATMetadata : VsbItemMetadata
    {
        public VsbRibbonBarQATMetadata(RadQuickAccessToolBar quickAccessToolbar)
            : base(quickAccessToolbar)
        {
            this.DisplayText = "QuickAccessToolbar";
            this.AddChildMetadata(new VsbElementMetadata(quickAccessToolbar));
            this.AddChildMetadata(new VsbElementMetadata(quickAccessToolbar.Children[1]));
        }
    }
}
