// Stand-in for the virtual grid of Telerik.WinControls.UI: the grid holds no data; when it lays out,
// it builds the header, new-row and filter rows and the visible data rows, asking CellValueNeeded
// for each cell's value (row -1 for the headers) and QueryHasChildRows for each data row.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public partial class RadVirtualGrid : RadControl
    {
        /// <summary>
        /// CellValueNeeded and QueryHasChildRows are only relayed to the element, which raises them
        /// from its own layout pass, so the sender a handler receives is the RadVirtualGridElement
        /// and not this control.
        /// </summary>
        public RadVirtualGrid()
        {
            this.VirtualGridElement = this.AddPart(new RadVirtualGridElement());
        }

        public event VirtualGridCellValueNeededEventHandler CellValueNeeded
        {
            add { this.VirtualGridElement.CellValueNeeded += value; }
            remove { this.VirtualGridElement.CellValueNeeded -= value; }
        }

        public event VirtualGridQueryHasChildRowsEventHandler QueryHasChildRows
        {
            add { this.VirtualGridElement.QueryHasChildRows += value; }
            remove { this.VirtualGridElement.QueryHasChildRows -= value; }
        }

        public RadVirtualGridElement VirtualGridElement { get; }

        public int RowCount
        {
            get { return this.VirtualGridElement.RowCount; }
            set { this.VirtualGridElement.RowCount = value; }
        }

        public int ColumnCount
        {
            get { return this.VirtualGridElement.ColumnCount; }
            set { this.VirtualGridElement.ColumnCount = value; }
        }

        /// <summary>
        /// EnablePaging is only stored and changes nothing the stub builds: BuildRows caps the data
        /// rows at PageSize whether or not paging is on, unlike Telerik, where with paging off
        /// every row up to RowCount can be scrolled into view.
        /// </summary>
        public bool EnablePaging { get; set; }

        /// <summary>The rows a page shows; with paging, the data rows built at most.</summary>
        public int PageSize
        {
            get { return this.VirtualGridElement.PageSize; }
            set { this.VirtualGridElement.PageSize = value; }
        }

        public bool MultiSelect { get; set; }

        public VirtualGridSelectionMode SelectionMode { get; set; } = VirtualGridSelectionMode.FullRowSelect;

        public bool EnableAlternatingRowColor { get; set; }

        /// <summary>Where the new-row row is pinned.</summary>
        public SystemRowPosition AddNewRowPosition { get; set; }

        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();

        public VirtualGridFilterDescriptorCollection FilterDescriptors { get; } = new VirtualGridFilterDescriptorCollection();
    }

    /// <summary>How cells are selected.</summary>
    public sealed partial class VirtualGridSelectionMode
    {
        private readonly string name;

        /// <summary>
        /// Only the two static instances exist and are compared by reference, whereas Telerik
        /// declares VirtualGridSelectionMode as an enum.
        /// </summary>
        private VirtualGridSelectionMode(string name)
        {
            this.name = name;
        }

        public static VirtualGridSelectionMode CellSelect { get; } = new VirtualGridSelectionMode(nameof(CellSelect));

        public static VirtualGridSelectionMode FullRowSelect { get; } = new VirtualGridSelectionMode(nameof(FullRowSelect));

        public override string ToString() => this.name;
    }

    /// <summary>A filter on a column: its name, operator and value.</summary>
    public partial class VirtualGridFilterDescriptor
    {
        public VirtualGridFilterDescriptor(string propertyName, FilterOperator filterOperator, object value)
        {
            this.PropertyName = propertyName;
            this.Operator = filterOperator;
            this.Value = value;
        }

        public string PropertyName { get; }

        public FilterOperator Operator { get; }

        public object Value { get; }
    }

    public partial class VirtualGridFilterDescriptorCollection : RadCollection<VirtualGridFilterDescriptor>
    {
        public void Add(string propertyName, FilterOperator filterOperator, object value)
        {
            this.Add(new VirtualGridFilterDescriptor(propertyName, filterOperator, value));
        }
    }

    /// <summary>The grid's element; its rows are rebuilt on the next layout after the counts change.</summary>
    public partial class RadVirtualGridElement : LightVisualElement
    {
        private int rowCount;
        private int columnCount;
        private bool rowsDirty = true;

        public RadVirtualGridElement()
        {
            this.TableElement = this.AddPart(new RadVirtualGridTableElement());
        }

        public event VirtualGridCellValueNeededEventHandler CellValueNeeded;

        public event VirtualGridQueryHasChildRowsEventHandler QueryHasChildRows;

        public RadVirtualGridTableElement TableElement { get; }

        public int RowCount
        {
            get { return this.rowCount; }
            set
            {
                this.rowCount = value;
                this.rowsDirty = true;
            }
        }

        public int ColumnCount
        {
            get { return this.columnCount; }
            set
            {
                this.columnCount = value;
                this.rowsDirty = true;
            }
        }

        public int PageSize { get; set; } = 20;

        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            if (this.rowsDirty)
            {
                this.rowsDirty = false;
                this.BuildRows();
            }

            return base.MeasureOverride(availableSize);
        }

        private void BuildRows()
        {
            RadVirtualGridTableViewElement view = this.TableElement.ViewElement;
            VirtualGridPinnedRowsElement pinned = view.TopPinnedRows;
            this.FillCells(pinned.HeaderRow, -1, () => new VirtualGridHeaderCellElement());
            this.FillCells(pinned.NewRow, -1, () => new VirtualGridNewCellElement(), false);
            this.FillCells(pinned.FilterRow, -1, () => new VirtualGridFilterCellElement(), false);
            view.ScrollableRows.Children.Clear();
            // The built rows are always the first ones from index 0, with no scroll or page
            // offset: RowCount 50 and PageSize 20 build rows 0 to 19, and PageSize 0 or less falls
            // back to RowCount, building all 50. Telerik instead asks for the rows that come into
            // view.
            int rows = Math.Min(this.rowCount, this.PageSize > 0 ? this.PageSize : this.rowCount);
            for (int row = 0; row < rows; row++)
            {
                VirtualGridRowElement rowElement = new VirtualGridRowElement();
                VirtualGridQueryHasChildRowsEventArgs query = new VirtualGridQueryHasChildRowsEventArgs(row);
                this.QueryHasChildRows?.Invoke(this, query);
                // The answer is only stored: DetailsElement stays collapsed and the indent cell's
                // expander is left as it is, whereas Telerik shows an expander on such a row.
                rowElement.HasChildRows = query.HasChildRows;
                this.FillCells(rowElement, row, () => new VirtualGridCellElement());
                view.ScrollableRows.Children.Add(rowElement);
            }
        }

        private void FillCells(VirtualGridRowElementBase row, int rowIndex, Func<LightVisualElement> createCell, bool askValues = true)
        {
            row.CellContainer.Children.Clear();
            for (int column = 0; column < this.columnCount; column++)
            {
                LightVisualElement cell = createCell();
                if (askValues)
                {
                    VirtualGridCellValueNeededEventArgs e = new VirtualGridCellValueNeededEventArgs(rowIndex, column);
                    this.CellValueNeeded?.Invoke(this, e);
                    cell.Text = Convert.ToString(e.Value);
                }

                row.CellContainer.Children.Add(cell);
            }
        }
    }

    public partial class RadVirtualGridTableElement : LightVisualElement
    {
        public RadVirtualGridTableElement()
        {
            this.ViewElement = this.AddPart(new RadVirtualGridTableViewElement());
            this.PagingPanelElement = this.AddPart(new LightVisualElement());
        }

        public RadVirtualGridTableViewElement ViewElement { get; }

        public LightVisualElement PagingPanelElement { get; }
    }

    public partial class RadVirtualGridTableViewElement : LightVisualElement
    {
        public RadVirtualGridTableViewElement()
        {
            this.TopPinnedRows = this.AddPart(new VirtualGridPinnedRowsElement());
            this.ScrollableRows = this.AddPart(new LightVisualElement());
        }

        public VirtualGridPinnedRowsElement TopPinnedRows { get; }

        /// <summary>The data rows built for the visible page.</summary>
        public LightVisualElement ScrollableRows { get; }
    }

    /// <summary>The rows pinned at the top: header, new row and filter row, in that order.</summary>
    public partial class VirtualGridPinnedRowsElement : LightVisualElement
    {
        public VirtualGridPinnedRowsElement()
        {
            this.HeaderRow = this.AddPart(new VirtualGridHeaderRowElement());
            this.NewRow = this.AddPart(new VirtualGridNewRowElement());
            this.FilterRow = this.AddPart(new VirtualGridFilterRowElement());
        }

        public VirtualGridHeaderRowElement HeaderRow { get; }

        public VirtualGridNewRowElement NewRow { get; }

        public VirtualGridFilterRowElement FilterRow { get; }
    }

    /// <summary>A row: an indent cell pinned at the left, then the cells.</summary>
    public abstract partial class VirtualGridRowElementBase : LightVisualElement
    {
        protected VirtualGridRowElementBase()
        {
            this.LeftPinnedCellContainer = this.AddPart(new LightVisualElement());
            this.LeftPinnedCellContainer.Children.Add(new VirtualGridIndentCellElement());
            this.CellContainer = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement LeftPinnedCellContainer { get; }

        public LightVisualElement CellContainer { get; }
    }

    public partial class VirtualGridHeaderRowElement : VirtualGridRowElementBase
    {
    }

    public partial class VirtualGridNewRowElement : VirtualGridRowElementBase
    {
    }

    public partial class VirtualGridFilterRowElement : VirtualGridRowElementBase
    {
    }

    /// <summary>A data row, with the element showing its child rows.</summary>
    public partial class VirtualGridRowElement : VirtualGridRowElementBase
    {
        public VirtualGridRowElement()
        {
            this.DetailsElement = this.AddPart(new LightVisualElement { Visibility = ElementVisibility.Collapsed });
        }

        public LightVisualElement DetailsElement { get; }

        public bool HasChildRows { get; internal set; }
    }

    public partial class VirtualGridIndentCellElement : LightVisualElement
    {
        public VirtualGridIndentCellElement()
        {
            this.ExpanderItem = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement ExpanderItem { get; }
    }

    public partial class VirtualGridCellElement : LightVisualElement
    {
    }

    public partial class VirtualGridHeaderCellElement : LightVisualElement
    {
        public VirtualGridHeaderCellElement()
        {
            this.Arrow = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement Arrow { get; }
    }

    public partial class VirtualGridNewCellElement : LightVisualElement
    {
    }

    public partial class VirtualGridFilterCellElement : LightVisualElement
    {
        public VirtualGridFilterCellElement()
        {
            this.FilterButton = this.AddPart(new RadButtonElement());
            this.FilterOperatorText = this.AddPart(new LightVisualElement());
        }

        public RadButtonElement FilterButton { get; }

        public LightVisualElement FilterOperatorText { get; }
    }

    public partial class VirtualGridCellValueNeededEventArgs : EventArgs
    {
        public VirtualGridCellValueNeededEventArgs(int rowIndex, int columnIndex)
        {
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
        }

        public int RowIndex { get; }

        public int ColumnIndex { get; }

        public object Value { get; set; }

        public string FieldName { get; set; }
    }

    public partial class VirtualGridQueryHasChildRowsEventArgs : EventArgs
    {
        public VirtualGridQueryHasChildRowsEventArgs(int rowIndex)
        {
            this.RowIndex = rowIndex;
        }

        public int RowIndex { get; }

        public bool HasChildRows { get; set; }
    }

    public delegate void VirtualGridQueryHasChildRowsEventHandler(object sender, VirtualGridQueryHasChildRowsEventArgs e);
}
