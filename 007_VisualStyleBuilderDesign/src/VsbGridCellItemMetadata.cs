/*
 * A metadata node for grid cell elements. Its style selector targets the parent node's element
 * theme type rather than the cell's own type, narrowed to a visual state.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls;
    using Telerik.WinControls.Styles;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.GridView;

    /// <summary>
    /// Implements <see cref="VsbItemMetadata"/> for the <see cref="GridCellElement"/> and its themable descendants
    /// </summary>
    public class VsbGridCellItemMetadata : VsbItemMetadata
    {
        public VsbGridCellItemMetadata(GridCellElement cell)
            : base(cell)
        {
        }

        public override IElementSelector CreateOwnSelector(string state)
        {
            // A selector set by the user takes precedence over the built one.
            if (this.UserSelector != null)
            {
                return this.UserSelector;
            }

            TypeSelector selector = new TypeSelector(this.ParentMetadata.ElementThemeType);
            // A null or empty state falls back to ItemThemeRole. So a call with "" builds a
            // selector for the parent type and the item's theme role.
            if (string.IsNullOrEmpty(state))
            {
                state = this.ItemThemeRole;
            }

            selector.ChildSelector = new VisualStateSelector(state);
            return selector;
        }
    }
}
