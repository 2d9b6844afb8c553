/*
 * Static helpers for repository-item grids. They replace the cells created for command and image
 * columns, style command buttons with the symbol font and tooltips, and format a text cell from a
 * text repository item's visual element. They also set the row height from the preview-reflection
 * setting. HandleCreateCellEvent puts its chosen cell into the event args and returns it.
 * HandleSettingChanged passes setting messages to UpdatePreviewReflection, which then forces a
 * table refresh.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls.UI;

    public static class GridUIHelper
    {
        public static void ApplyCommandCellPadding(GridCellElement cell)
        {
            // Cells that are not command cells are left untouched.
            GridCommandCellElement commandCell = cell as GridCommandCellElement;
            if (commandCell != null)
            {
                commandCell.CommandButton.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                commandCell.CommandButton.Padding = new System.Windows.Forms.Padding(2);
            }
        }

        public static void CheckApplyTextRepositoryItemCellFormatting(RepositoryItemViewModelBase currentRepositoryItem, GridDataCellElement cellElement, string columnName)
        {
            // Formatting applies only when the item is a text repository item and the cell's
            // column has the given name.
            if ((currentRepositoryItem is TextRepositoryItemViewModel) && (((GridCellElement)cellElement).ColumnInfo as GridViewDataColumn).Name == columnName)
            {
                TextRepositoryItemViewModel itemVM = currentRepositoryItem as TextRepositoryItemViewModel;
                System.Drawing.Font f = itemVM.AssociatedVisualElement.Font;
                // Keeps the visual element's font family and style but fixes the size at 12
                // points.
                cellElement.Font = new System.Drawing.Font(f.FontFamily, 12F, f.Style);
                cellElement.ForeColor = itemVM.AssociatedVisualElement.ForeColor;
            }
            else
            {
                // In every other case the local Font and ForeColor are cleared. A cell that
                // earlier received text-item formatting therefore does not keep it.
                cellElement.ResetValue(Telerik.WinControls.VisualElement.FontProperty, Telerik.WinControls.ValueResetFlags.Local);
                cellElement.ResetValue(Telerik.WinControls.VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            }
        }

        public static GridCellElement HandleCreateCellEvent(GridViewCreateCellEventArgs e)
        {
            GridViewDataColumn dc = e.Column as GridViewDataColumn;
            string tooltipText = string.Empty;
            if (e.CellType == typeof(GridCommandCellElement))
            {
                GridCommandCellElement commandElement = null;
                dc = e.Column as GridViewDataColumn;
                // The associate column gets its own cell type. Every other command column gets a
                // plain command cell with a tooltip for the three known names, and an empty
                // tooltip for any other name.
                if (dc.Name == "AssociateCommand")
                {
                    commandElement = new AvailableRepositoryItemsCommandCell(e.Column, e.Row);
                    tooltipText = "Associate Available Repository Item";
                }
                else
                {
                    commandElement = new GridCommandCellElement(e.Column, e.Row);
                    if (dc.Name == "EditCommand")
                    {
                        tooltipText = "Edit Repository Item...";
                    }
                    else if (dc.Name == "DeleteCommand")
                    {
                        tooltipText = "Delete Repository Item";
                    }
                    else if (dc.Name == "ClearAssociationsCommand")
                    {
                        tooltipText = "Remove All Repository Item Associations";
                    }
                }
                // The new cell is stored in the event args first. The shared button styling then
                // applies to both cell types.
                e.CellElement = commandElement;
                RadButtonElement button = commandElement.CommandButton;
                button.ToolTipText = tooltipText;
                button.Font = VsbConstants.FontConstants.SymbolFont;
                button.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
                button.TextElement.Margin = VsbConstants.FontConstants.SymbolMargin;
            }
            else if (e.CellType == typeof(GridImageCellElement))
            {
                // Image cells become reflective image cells. For any other cell type, whatever
                // e.CellElement already held is returned unchanged.
                e.CellElement = new GridReflectiveImageCellElement(e.Column, e.Row);
            }
            return e.CellElement;
        }

        public static void HandleSettingChanged(RadGridView grid, VsbMessage message)
        {
            string setting = (string)message.Data;
            // A null or empty setting name is treated like the reflection setting itself, so the
            // rows are resized and refreshed in that case too.
            if (string.IsNullOrEmpty(setting) || setting == "UseReflectionOnPreviewImages")
            {
                UpdatePreviewReflection(grid, true);
            }
        }

        public static void UpdatePreviewReflection(RadGridView grid, bool update)
        {
            if (VSBApplication.Instance.Settings.UseReflectionOnPreviewImages)
            {
                // Rows are 50 high with reflection and 35 without.
                grid.TableElement.RowHeight = 50;
            }
            else
            {
                grid.TableElement.RowHeight = 35;
            }

            // With update false, only the height is set. With update true, the table element is
            // also told that its state changed.
            if (update)
            {
                grid.TableElement.Update(GridUINotifyAction.StateChanged);
            }
        }
    }
}
