/*
 * Builds the theme selector for a virtual grid indent cell: a type selector on the parent
 * metadata's theme type with a visual-state child, unless a user selector is already set.
 */
using Telerik.WinControls;
using Telerik.WinControls.Styles;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VirtualGridIndentCellMetadata : VsbItemMetadata
    {
        public VirtualGridIndentCellMetadata(VirtualGridIndentCellElement cell) : base(cell)
        {
        }

        public override IElementSelector CreateOwnSelector(string state)
        {
            if (UserSelector != null)
            {
                return UserSelector;
            }

            TypeSelector selfSelector = new TypeSelector(this.ParentMetadata.ElementThemeType);
            // A null or empty state falls back to ItemThemeRole, so the selector still names a
            // concrete state.
            if (string.IsNullOrEmpty(state))
            {
                state = this.ItemThemeRole;
            }

            selfSelector.ChildSelector = new VisualStateSelector(state);

            return selfSelector;
        }
    }
}
