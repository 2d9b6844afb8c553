/*
 * Builds a paged, sorted and filtered RadVirtualGrid preview for the style builder and maps its
 * visual parts into a metadata tree. Cell text comes from CellValueNeeded and row hierarchy from
 * QueryHasChildRows. The constructor adds three actions that toggle alternating row color,
 * selection mode and new row position on the live preview. RegisterChildInfos nests nodes as grid
 * element, then table element, then the header, new, filter and data rows, each with its first
 * indent cell and first cell, and finally the paging panel. Rows are picked by fixed positions
 * among the pinned and scrollable rows, so they depend on the layout built in
 * CreatePreviewControl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes.Design;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{		
	public class VsbVirtualGridMetadata : VsbGenericControlMetadata<RadVirtualGrid>
	{
		public VsbVirtualGridMetadata() : base("RadVirtualGrid")
		{
			// Each action flips one setting of the current PreviewControl, so the preview can be
			// shown in both states.
			this.AddActionItem("Change Enable Alternating row color", ChangeEnableAlternatingRowColor, null);
			this.AddActionItem("Change Selection Mode", ChangeSelectionMode, null);
			this.AddActionItem("Change New Row Position", ChangeNewRowPosition, null);
		}

		private void ChangeNewRowPosition(object sender, MetadataActionEventArgs e)
		{
			RadVirtualGrid grid = (RadVirtualGrid)this.PreviewControl;
			// Any value other than Top switches to Top, so repeated calls alternate between Top
			// and Bottom.
			if (grid.AddNewRowPosition == SystemRowPosition.Top)
			{
				grid.AddNewRowPosition = SystemRowPosition.Bottom;
			}
			else
			{
				grid.AddNewRowPosition = SystemRowPosition.Top;
			}
		}

		private void ChangeEnableAlternatingRowColor(object sender, MetadataActionEventArgs e)
		{
			RadVirtualGrid grid = (RadVirtualGrid)this.PreviewControl;
			grid.EnableAlternatingRowColor = !grid.EnableAlternatingRowColor;
		}

		private void ChangeSelectionMode(object sender, EventArgs args)
		{
			RadVirtualGrid grid = (RadVirtualGrid)this.PreviewControl;
			// FullRowSelect switches to CellSelect. Any other mode, including the initial
			// CellSelect, switches to FullRowSelect.
			if (grid.SelectionMode == VirtualGridSelectionMode.FullRowSelect)
			{
				grid.SelectionMode = VirtualGridSelectionMode.CellSelect;
			}
			else
			{
				grid.SelectionMode = VirtualGridSelectionMode.FullRowSelect;
			}
		}
	
		protected override RadVirtualGrid CreatePreviewControl()
		{
			RadVirtualGrid control = new RadVirtualGrid();
			// Default value overrides on the root element give the grid the system control back
			// and fore colors as defaults.
			control.RootElement.SetDefaultValueOverride(VisualElement.BackColorProperty, SystemColors.Control);
			control.RootElement.SetDefaultValueOverride(VisualElement.ForeColorProperty, SystemColors.ControlText);
			control.Size = new Size(950, 390);
			control.MultiSelect = true;
			control.SelectionMode = Telerik.WinControls.UI.VirtualGridSelectionMode.CellSelect;
			// Ten columns and 500 rows with a page size of 100 give five pages, so the paging
			// panel registered later has pages to show.
			control.ColumnCount = 10;
			control.RowCount = 500;
            // No data source is set here, so header and cell text come from the CellValueNeeded
            // handler.
            control.CellValueNeeded += new VirtualGridCellValueNeededEventHandler(this.VirtualGridElement_CellValueNeeded);

            control.QueryHasChildRows += grid_QueryHasChildRows;
            control.EnablePaging = true;
            control.PageSize = 100;

            // The sort and filter use the field names Column1 and Column2, which match the field
            // names that CellValueNeeded assigns to header columns 1 and 2.
            control.SortDescriptors.Add("Column1", ListSortDirection.Ascending);

			control.FilterDescriptors.Add("Column2", Telerik.WinControls.Data.FilterOperator.Contains, "Value");

			// Loading the element tree and forcing measure, layout and paint creates the row and
			// cell elements now. RegisterChildInfos later reads those elements by index and casts
			// them.
			control.LoadElementTree();
			control.RootElement.InvalidateMeasure(true);
			control.RootElement.UpdateLayout();
			control.Invalidate();
			control.PerformLayout();
			return control;
		}

        void grid_QueryHasChildRows(object sender, VirtualGridQueryHasChildRowsEventArgs e)
        {
            // Rows whose index is divisible by 5 report child rows: rows 0, 5 and 10 do, row 7
            // does not. This gives the grid some hierarchical rows.
            e.HasChildRows = e.RowIndex % 5 == 0;
        }
		
		private void VirtualGridElement_CellValueNeeded(object sender, VirtualGridCellValueNeededEventArgs e)
		{
			// Row index -1 is the header row, so column 3 gets the value and field name Column3.
			// Non-negative rows get cell text; for example, row 4, column 2 gives Cell 4x2. Any
			// other negative index is left without a value.
			if (e.RowIndex == -1) {
				e.Value = "Column" + e.ColumnIndex.ToString();
                e.FieldName = "Column" + e.ColumnIndex.ToString();
			} else if (e.RowIndex >= 0) {
				e.Value = String.Format("Cell {0}x{1}", e.RowIndex, e.ColumnIndex);
			}
		}
		
		protected override void RegisterChildInfos(RadVirtualGrid control)
		{
			// The table element node is the parent of every row node and of the paging panel node.
			// The grid element node wraps it before being added to this metadata.
			VsbItemMetadata virtualGridElementMetadata = new VsbItemMetadata(control.VirtualGridElement);
			VsbItemMetadata tableElementMetadata = new VsbItemMetadata(control.VirtualGridElement.TableElement);
			virtualGridElementMetadata.AddChildMetadata(tableElementMetadata);
			
			AddHeaderRow(control, tableElementMetadata);
			AddNewRow(control, tableElementMetadata);
			AddFilterRow(control, tableElementMetadata);
			AddDataRow(control, tableElementMetadata);

			tableElementMetadata.AddChildMetadata(new VsbItemMetadata(control.VirtualGridElement.TableElement.PagingPanelElement));
						
			AddChildMetadata(virtualGridElementMetadata);
		}
		
		private void AddDataRow(RadVirtualGrid control, VsbItemMetadata tableElementMetadata)
		{
			// The first scrollable row child is taken as the sample data row. The explicit casts
			// throw InvalidCastException if the element at that position has another type.
			VirtualGridRowElement dataRow = (VirtualGridRowElement)control.VirtualGridElement.TableElement.ViewElement.ScrollableRows.Children[0];
			VsbItemMetadata virtualGridRowElementMetadata = new VsbItemMetadata(dataRow);
			tableElementMetadata.AddChildMetadata(virtualGridRowElementMetadata);

			VirtualGridIndentCellElement leftDataIndentCell = (VirtualGridIndentCellElement)dataRow.LeftPinnedCellContainer.Children[0];
			VsbItemMetadata dataIndentCellMetadata = new VirtualGridIndentCellMetadata(leftDataIndentCell);
			virtualGridRowElementMetadata.AddChildMetadata(dataIndentCellMetadata);
			// Only the data row's indent cell gets a child node for its expander; the other rows
			// register their indent cells without one.
			dataIndentCellMetadata.AddChildMetadata(new VsbItemMetadata(leftDataIndentCell.ExpanderItem));
			
			VirtualGridCellElement dataCell = (VirtualGridCellElement)dataRow.CellContainer.Children[0];
			VsbItemMetadata cellElementMetadata = new VsbItemMetadata(dataCell);
			virtualGridRowElementMetadata.AddChildMetadata(cellElementMetadata);

			virtualGridRowElementMetadata.AddChildMetadata(new VsbItemMetadata(dataRow.DetailsElement));
		}
		
		private void AddFilterRow(RadVirtualGrid control, VsbItemMetadata tableElementMetadata)
		{
			// The third top pinned row is taken as the filter row, following the header at index 0
			// and the new row at index 1 used by the other helpers.
			VirtualGridFilterRowElement dataRow = (VirtualGridFilterRowElement)control.VirtualGridElement.TableElement.ViewElement.TopPinnedRows.Children[2];
			VsbItemMetadata virtualGridRowElementMetadata = new VsbItemMetadata(dataRow);
			tableElementMetadata.AddChildMetadata(virtualGridRowElementMetadata);

			VsbItemMetadata leftDataIndentCell = new VirtualGridIndentCellMetadata((VirtualGridIndentCellElement)dataRow.LeftPinnedCellContainer.Children[0]);
			virtualGridRowElementMetadata.AddChildMetadata(leftDataIndentCell);
			
			VirtualGridFilterCellElement dataCell = (VirtualGridFilterCellElement)dataRow.CellContainer.Children[0];
			VsbItemMetadata cellElementMetadata = new VsbItemMetadata(dataCell);
			virtualGridRowElementMetadata.AddChildMetadata(cellElementMetadata);

			VsbItemMetadata filterButtonMetadata = new VsbItemMetadata(dataCell.FilterButton);
			// The filter button node is filled with the button's own element infos, with true
			// passed, before it is attached under the filter cell node.
			AddElementInfos(filterButtonMetadata, dataCell.FilterButton, true);
			cellElementMetadata.AddChildMetadata(filterButtonMetadata);
			
			// The filter operator text, like the header sort arrow, uses element metadata with
			// CanHaveChildSelector set, unlike the item nodes used for rows and cells.
			VsbElementMetadata filterOperatorMetadata = new VsbElementMetadata(dataCell.FilterOperatorText);
			filterOperatorMetadata.CanHaveChildSelector = true;
			cellElementMetadata.AddChildMetadata(filterOperatorMetadata);
		}
		
		private void AddNewRow(RadVirtualGrid control, VsbItemMetadata tableElementMetadata)
		{
			VirtualGridNewRowElement newDataRow = (VirtualGridNewRowElement)control.VirtualGridElement.TableElement.ViewElement.TopPinnedRows.Children[1];
			VsbItemMetadata virtualGridRowElementMetadata = new VsbItemMetadata(newDataRow);
			tableElementMetadata.AddChildMetadata(virtualGridRowElementMetadata);

			VsbItemMetadata leftDataIndentCell = new VirtualGridIndentCellMetadata((VirtualGridIndentCellElement)newDataRow.LeftPinnedCellContainer.Children[0]);
			virtualGridRowElementMetadata.AddChildMetadata(leftDataIndentCell);
			
			VsbItemMetadata newCellElementMetadata = new VsbItemMetadata((VirtualGridNewCellElement)newDataRow.CellContainer.Children[0]);
			virtualGridRowElementMetadata.AddChildMetadata(newCellElementMetadata);
		}
		
		private void AddHeaderRow(RadVirtualGrid control, VsbItemMetadata tableElementMetadata)
		{
			VirtualGridHeaderRowElement hederRow = (VirtualGridHeaderRowElement)control.VirtualGridElement.TableElement.ViewElement.TopPinnedRows.Children[0];
			VsbItemMetadata virtualGridRowElementMetadata = new VsbItemMetadata(hederRow);
			tableElementMetadata.AddChildMetadata(virtualGridRowElementMetadata);

			VsbItemMetadata leftDataIndentCell = new VirtualGridIndentCellMetadata((VirtualGridIndentCellElement)hederRow.LeftPinnedCellContainer.Children[0]);
			virtualGridRowElementMetadata.AddChildMetadata(leftDataIndentCell);
			
			VirtualGridHeaderCellElement headerCell = (VirtualGridHeaderCellElement)hederRow.CellContainer.Children[0];
			VsbItemMetadata cellElementMetadata = new VsbItemMetadata(headerCell);
			virtualGridRowElementMetadata.AddChildMetadata(cellElementMetadata);

			VsbElementMetadata sortDirectionArrowMetadata = new VsbElementMetadata(headerCell.Arrow);
			sortDirectionArrowMetadata.CanHaveChildSelector = true;
			sortDirectionArrowMetadata.DisplayText = "SortDirectionArrowPrimitive";
			cellElementMetadata.AddChildMetadata(sortDirectionArrowMetadata);
		}

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            Telerik.WinControls.StyleGroup group = GetStyleBuilderRegistration();

            // Registers the virtual grid element under the type it is themed as, in the style
            // group returned by GetStyleBuilderRegistration, after the base registrations.
            Type virtualGridTypeThemeType = this.TypedPreviewControl.VirtualGridElement.GetThemeEffectiveType();

            group.Registrations.Add(new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.Default.ToString(), virtualGridTypeThemeType.FullName, String.Empty, String.Empty, String.Empty));
        }
	}
}
