// Stand-in for the grid's internal element tree of the control library (Telerik.WinControls.UI):
// the grid element and its panel (prompt input, group panel, table, paging panel), the group panel's
// groups and fields, the table's view element with its rows and merged cells, the system rows
// (search, header, filtering, new row) and their cells, group expander and summary cells, the column
// chooser. The grid builds these from its rows and columns each time it rebuilds its view.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public partial class RadGridViewElement
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private GridAIWaitingElement waitingElement;
        private bool isAIEnabled;

        /// <summary>The element stacking the grid's parts: prompt input, group panel, table, paging panel.</summary>
        internal LightVisualElement Panel { get; private set; }

        public PromptInputElement PromptInputElement { get; private set; }

        public GroupPanelElement GroupPanelElement { get; private set; }

        public LightVisualElement PagingPanelElement { get; private set; }

        internal void BuildParts(GridTableElement table)
        {
            this.Panel = this.AddPart(new LightVisualElement());
            this.PromptInputElement = this.Panel.AddPart(new PromptInputElement { Visibility = ElementVisibility.Collapsed });
            this.GroupPanelElement = this.Panel.AddPart(new GroupPanelElement());
            this.Panel.AddPart(table);
            this.PagingPanelElement = this.Panel.AddPart(new LightVisualElement { Visibility = ElementVisibility.Collapsed });
        }

        /// <summary>Whether the prompt input is shown.</summary>
        public bool IsAIEnabled
        {
            get { return this.isAIEnabled; }
            set
            {
                this.isAIEnabled = value;
                this.PromptInputElement.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed;
            }
        }

        /// <summary>The element shown while a prompt is processed; made on first use.</summary>
        public GridAIWaitingElement EnsureGridWaitingElement()
        {
            return this.waitingElement ?? (this.waitingElement = this.AddPart(new GridAIWaitingElement()));
        }

        /// <summary>The grid's service of the type, made on first use.</summary>
        public T GetService<T>() where T : class
        {
            object service;
            if (!this.services.TryGetValue(typeof(T), out service))
            {
                this.services[typeof(T)] = service = Activator.CreateInstance(typeof(T));
            }

            return (T)service;
        }
    }

    public partial class GridAIWaitingElement : LightVisualElement
    {
    }

    /// <summary>Shows the group descriptors: one group element per descriptor with a field per grouped column, then links between neighbouring groups.</summary>
    public partial class GroupPanelElement : LightVisualElement
    {
        private readonly LightVisualElement groups;

        public GroupPanelElement()
        {
            this.PanelContainer = this.AddPart(new LightVisualElement());
            this.groups = this.PanelContainer.AddPart(new LightVisualElement());
        }

        public LightVisualElement PanelContainer { get; }

        internal void Update(GroupDescriptorCollection descriptors, GridViewColumnCollection columns)
        {
            this.groups.Children.Clear();
            foreach (GroupDescriptor descriptor in descriptors)
            {
                GroupElement group = new GroupElement();
                foreach (SortDescriptor name in descriptor.GroupNames)
                {
                    group.Fields.Children.Add(new GroupFieldElement { Text = columns[name.PropertyName]?.HeaderText ?? name.PropertyName });
                }

                this.groups.Children.Add(group);
            }

            for (int i = 1; i < descriptors.Count; i++)
            {
                this.groups.Children.Add(new GroupLinkElement());
            }
        }
    }

    public partial class GroupElement : LightVisualElement
    {
        public GroupElement()
        {
            this.Fields = this.AddPart(new LightVisualElement());
        }

        internal LightVisualElement Fields { get; }
    }

    public partial class GroupLinkElement : LightVisualElement
    {
    }

    public partial class GroupFieldElement : LightVisualElement
    {
        public GroupFieldElement()
        {
            this.Arrow = this.AddPart(new LightVisualElement());
            this.RemoveButton = this.AddPart(new RadButtonElement());
        }

        public LightVisualElement Arrow { get; }

        public RadButtonElement RemoveButton { get; }
    }

    /// <summary>Holds the table's row elements and, above them, the merged cells.</summary>
    public partial class GridTableBodyElement : LightVisualElement
    {
        public GridTableBodyElement()
        {
            this.MergeCellsContainer = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement MergeCellsContainer { get; }
    }

    public partial class GridTableElement
    {
        private GridTableBodyElement viewElement;

        public GridTableBodyElement ViewElement => this.viewElement ?? (this.viewElement = this.AddPart(new GridTableBodyElement()));

        /// <summary>Shows the rows: each row element (with its cells) joins the view element.</summary>
        internal void ShowRows()
        {
            GridTableBodyElement view = this.ViewElement;
            view.Children.Clear();
            view.Children.Add(view.MergeCellsContainer);
            view.MergeCellsContainer.Children.Clear();
            foreach (GridRowElement row in this.VisualRows)
            {
                row.Children.Clear();
                foreach (GridCellElement cell in row.VisualCells)
                {
                    row.Children.Add(cell);
                }

                view.Children.Add(row);
            }
        }

        /// <summary>One merged cell per run of neighbouring data rows with equal values of a column that allows merging.</summary>
        internal void MergeCells(IEnumerable<GridViewDataColumn> columns)
        {
            foreach (GridViewDataColumn column in columns)
            {
                List<GridRowElement> run = new List<GridRowElement>();
                foreach (GridRowElement row in this.VisualRows.Concat(new GridRowElement[] { null }))
                {
                    bool data = row?.RowInfo is GridViewDataRowInfo;
                    if (data && run.Count > 0 && Equals(run[0].RowInfo.Cells[column.Name].Value, row.RowInfo.Cells[column.Name].Value))
                    {
                        run.Add(row);
                        continue;
                    }

                    if (run.Count > 1)
                    {
                        this.ViewElement.MergeCellsContainer.Children.Add(new GridMergeCellElement(column, run[0].RowInfo, run.Select(r => r.RowInfo).ToList()) { Text = column.FormatValue(run[0].RowInfo.Cells[column.Name].Value) });
                    }

                    run.Clear();
                    if (data)
                    {
                        run.Add(row);
                    }
                }
            }
        }
    }

    /// <summary>A cell covering neighbouring rows with the same value.</summary>
    public partial class GridMergeCellElement : GridCellElement
    {
        public GridMergeCellElement(GridViewDataColumn column, GridViewRowInfo row, IList<GridViewRowInfo> rows)
            : base(column, row)
        {
            this.Rows = new ReadOnlyCollection<GridViewRowInfo>(rows);
        }

        public ReadOnlyCollection<GridViewRowInfo> Rows { get; }
    }

    /// <summary>The button opening a column's filter menu.</summary>
    public partial class GridFilterButtonElement : RadButtonElement
    {
    }

    public partial class GridHeaderCellElement : GridCellElement
    {
        public GridHeaderCellElement(GridViewDataColumn column, GridViewRowInfo row)
            : base(column, row)
        {
            this.Text = column.HeaderText;
            this.Arrow = this.AddPart(new LightVisualElement());
            this.FilterButton = this.AddPart(new GridFilterButtonElement());
        }

        /// <summary>The sort direction arrow.</summary>
        public LightVisualElement Arrow { get; }

        public GridFilterButtonElement FilterButton { get; }
    }

    public partial class GridFilterCellElement : GridCellElement
    {
        public GridFilterCellElement(GridViewDataColumn column, GridViewRowInfo row)
            : base(column, row)
        {
            this.FilterButton = this.AddPart(new GridFilterButtonElement());
            this.FilterOperatorText = this.AddPart(new LightVisualElement());
        }

        public GridFilterButtonElement FilterButton { get; }

        public LightVisualElement FilterOperatorText { get; }
    }

    /// <summary>The search row's cell: text box, progress, previous/next, options and close buttons.</summary>
    public partial class GridSearchCellElement : GridCellElement
    {
        public GridSearchCellElement(GridViewRowInfo row)
            : base(null, row)
        {
            this.SearchTextBox = this.AddPart(new RadTextBoxElement());
            this.WaitingBar = this.AddPart(new RadWaitingBarElement());
            this.FindPreviousButton = this.AddPart(new RadButtonElement());
            this.FindNextButton = this.AddPart(new RadButtonElement());
            this.OptionsButton = this.AddPart(new RadDropDownButtonElement());
            this.CloseButton = this.AddPart(new RadButtonElement());
        }

        public RadTextBoxElement SearchTextBox { get; }

        public RadWaitingBarElement WaitingBar { get; }

        public RadButtonElement FindPreviousButton { get; }

        public RadButtonElement FindNextButton { get; }

        public RadDropDownButtonElement OptionsButton { get; }

        public RadButtonElement CloseButton { get; }
    }

    public partial class GridHyperlinkCellElement : GridDataCellElement
    {
        public GridHyperlinkCellElement(GridViewDataColumn column, GridViewRowInfo row)
            : base(column, row)
        {
            this.ContentElement = this.AddPart(new LightVisualElement());
        }

        /// <summary>The link text.</summary>
        public LightVisualElement ContentElement { get; }
    }

    /// <summary>A cell of a summary row: the aggregates of the column's summary items over the rows summed up.</summary>
    public partial class GridSummaryCellElement : GridCellElement
    {
        public GridSummaryCellElement(GridViewDataColumn column, GridViewRowInfo row)
            : base(column, row)
        {
        }
    }

    public partial class GridDataCellElement
    {
        private LightVisualElement expanderItem;

        /// <summary>The sign expanding a row's child rows (shown in a self-referencing hierarchy).</summary>
        public LightVisualElement ExpanderItem => this.expanderItem ?? (this.expanderItem = this.AddPart(new LightVisualElement()));
    }

    /// <summary>The rows a view shows besides its data: search, column headers, filtering, new row.</summary>
    public partial class GridViewInfo
    {
        private GridViewRowInfo tableSearchRow, tableHeaderRow, tableFilteringRow, tableAddNewRow;

        public GridViewRowInfo TableSearchRow => this.tableSearchRow ?? (this.tableSearchRow = new GridViewSearchRowInfo(this.ViewTemplate));

        public GridViewRowInfo TableHeaderRow => this.tableHeaderRow ?? (this.tableHeaderRow = new GridViewTableHeaderRowInfo(this.ViewTemplate));

        public GridViewRowInfo TableFilteringRow => this.tableFilteringRow ?? (this.tableFilteringRow = new GridViewFilteringRowInfo(this.ViewTemplate));

        public GridViewRowInfo TableAddNewRow => this.tableAddNewRow ?? (this.tableAddNewRow = new GridViewNewRowInfo(this.ViewTemplate));
    }

    public partial class GridViewSearchRowInfo : GridViewRowInfo
    {
        internal GridViewSearchRowInfo(GridViewTemplate template) : base(template) { }
    }

    public partial class GridViewTableHeaderRowInfo : GridViewRowInfo
    {
        internal GridViewTableHeaderRowInfo(GridViewTemplate template) : base(template) { }
    }

    public partial class GridViewFilteringRowInfo : GridViewRowInfo
    {
        internal GridViewFilteringRowInfo(GridViewTemplate template) : base(template) { }
    }

    public partial class GridViewNewRowInfo : GridViewRowInfo
    {
        internal GridViewNewRowInfo(GridViewTemplate template) : base(template) { }
    }

    /// <summary>A data row of a template that has child templates.</summary>
    public partial class GridViewHierarchyRowInfo : GridViewDataRowInfo
    {
        internal GridViewHierarchyRowInfo(GridViewTemplate template, object item) : base(template, item) { }

        /// <summary>The details row showing the child rows.</summary>
        public GridViewRowInfo ChildRow => this.DetailsRow;
    }

    /// <summary>A row of summary items.</summary>
    public partial class GridViewSummaryRowItem : Collection<GridViewSummaryItem>
    {
    }

    public partial class GridViewSummaryRowInfo
    {
        /// <summary>The summary items shown and the rows they sum up.</summary>
        internal GridViewSummaryRowItem Item { get; set; }

        internal IList<GridViewRowInfo> SummedRows { get; set; }
    }

    public partial class GridViewGroupRowInfo
    {
        /// <summary>The summary rows shown above the group's rows, one per summary row item on top.</summary>
        public List<GridViewSummaryRowInfo> TopSummaryRows { get; } = new List<GridViewSummaryRowInfo>();
    }

    public partial class DataGroup
    {
        /// <summary>The groups of the next level within this group.</summary>
        public List<DataGroup> Groups { get; } = new List<DataGroup>();

        public GridViewGroupRowInfo GroupRow { get; internal set; }

        /// <summary>The group's rows: its data rows, or the group rows of the next level.</summary>
        public IList<GridViewRowInfo> GetItems() => this.GroupRow?.ChildRows ?? this.Rows;
    }

    public partial class GridViewTemplate
    {
        private ChangeNotifyingCollection<GridViewSummaryRowItem> summaryRowsTop, summaryRowsBottom;

        /// <summary>Summary rows shown above each group's rows (above the rows when not grouped); a change rebuilds the view.</summary>
        public ChangeNotifyingCollection<GridViewSummaryRowItem> SummaryRowsTop => this.summaryRowsTop ?? (this.summaryRowsTop = this.SummaryRows());

        /// <summary>Summary rows shown below the rows; a change rebuilds the view.</summary>
        public ChangeNotifyingCollection<GridViewSummaryRowItem> SummaryRowsBottom => this.summaryRowsBottom ?? (this.summaryRowsBottom = this.SummaryRows());

        private ChangeNotifyingCollection<GridViewSummaryRowItem> SummaryRows()
        {
            ChangeNotifyingCollection<GridViewSummaryRowItem> rows = new ChangeNotifyingCollection<GridViewSummaryRowItem>();
            rows.Changed += (sender, e) => this.Owner?.RefreshView();
            return rows;
        }
    }

    /// <summary>The column chooser's control: lists the hidden columns.</summary>
    public partial class ColumnChooserControl : RadControl
    {
        public ColumnChooserControl()
        {
            this.ColumnChooserElement = this.AddPart(new ColumnChooserElement());
        }

        public ColumnChooserElement ColumnChooserElement { get; }
    }

    public partial class ColumnChooserElement : LightVisualElement
    {
        public ColumnChooserElement()
        {
            this.ElementsHolder = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement ElementsHolder { get; }

        internal void Update(IEnumerable<GridViewDataColumn> hidden)
        {
            List<GridViewDataColumn> columns = hidden.ToList();
            if (columns.SequenceEqual(this.ElementsHolder.Children.OfType<ColumnChooserItem>().Select(i => i.Column)))
            {
                return;
            }

            this.ElementsHolder.Children.Clear();
            foreach (GridViewDataColumn column in columns)
            {
                this.ElementsHolder.Children.Add(new ColumnChooserItem(column));
            }
        }
    }

    public partial class ColumnChooserItem : LightVisualElement
    {
        public ColumnChooserItem(GridViewDataColumn column)
        {
            this.Column = column;
            this.Text = column.HeaderText;
            this.StackElement = this.AddPart(new LightVisualElement());
        }

        public GridViewDataColumn Column { get; }

        public LightVisualElement StackElement { get; }
    }

    /// <summary>The window listing the grid's hidden columns.</summary>
    public partial class GridViewColumnChooser : RadForm
    {
        public GridViewColumnChooser()
        {
            this.Text = "Column Chooser";
            this.ColumnChooserControl = new ColumnChooserControl { Dock = DockStyle.Fill };
            this.Controls.Add(this.ColumnChooserControl);
        }

        public ColumnChooserControl ColumnChooserControl { get; }
    }
}

namespace Telerik.WinControls.UI
{
    public partial class RadGridView
    {
        private GridViewInfo masterView;
        private GridViewColumnChooser columnChooser;

        /// <summary>The master template's view, with its system rows.</summary>
        public GridViewInfo MasterView => this.masterView ?? (this.masterView = new GridViewInfo(this.MasterTemplate, null));

        /// <summary>The top-level groups of the view.</summary>
        public ReadOnlyCollection<DataGroup> Groups => this.ChildRows.OfType<GridViewGroupRowInfo>().Select(g => g.Group).ToList().AsReadOnly();

        /// <summary>The window listing the hidden columns; made on first use.</summary>
        public GridViewColumnChooser ColumnChooser
        {
            get
            {
                if (this.columnChooser == null)
                {
                    this.columnChooser = new GridViewColumnChooser();
                    this.columnChooser.ColumnChooserControl.ColumnChooserElement.Update(this.Columns.Where(c => !c.IsVisible));
                }

                return this.columnChooser;
            }
        }
    }

    public partial class ContextMenuOpeningEventArgs
    {
        /// <summary>The element the menu is opened on (a header or data cell), if any.</summary>
        public object ContextMenuProvider { get; internal set; }
    }
}

namespace Telerik.WinControls
{
    public partial class RadElement
    {
        private int layoutSuspendCount;

        public void SuspendLayout()
        {
            this.layoutSuspendCount++;
        }

        /// <summary>Ends a suspension; the outermost one lays the element out when asked.</summary>
        public void ResumeLayout(bool performLayout)
        {
            this.layoutSuspendCount = Math.Max(0, this.layoutSuspendCount - 1);
            if (this.layoutSuspendCount == 0 && performLayout)
            {
                this.UpdateLayout();
            }
        }
    }
}
