// Stand-in for the control library's grid control, RadGridView (Telerik.WinControls.UI): a RadControl
// that binds rows, formats them (format strings, conditional formatting, formatting events), sorts and
// groups them, and shows the result in a hosted WinForms DataGridView (an expanded row's details row
// shows the property grid its cell holds).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public partial class RadGridView : RadControl
    {
        /// <summary>
        /// The stub draws the grid by copying its formatted rows into this hosted WinForms
        /// DataGridView. The library instead draws its own visual elements, so the look, the
        /// editors and the mouse behaviour follow DataGridView rather than the library.
        /// </summary>
        private readonly DataGridView view = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false,
            VirtualMode = false, RowHeadersWidth = 40,
        };
        private object dataSource;
        private bool building;
        private GridViewRowInfo currentRow;
        private GridViewDataColumn currentColumn;

        public RadGridView()
        {
            MasterTemplate = new GridViewTemplate(this);
            gridViewElement = this.AddPart(new RadGridViewElement(this));
            gridViewElement.BuildParts(TableElement);
            Columns.Changed += (s, e) => RefreshView();
            MasterTemplate.SortDescriptors.Changed += (s, e) => RefreshView();
            MasterTemplate.GroupDescriptors.Changed += (s, e) => RefreshView();
            Controls.Add(view);
            view.CellBeginEdit += (s, e) => e.Cancel = !RaiseCellBeginEdit(RowAt(e.RowIndex), ColumnAt(e.ColumnIndex));
            view.CellEndEdit += (s, e) => EndEdit(RowAt(e.RowIndex), ColumnAt(e.ColumnIndex), view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            view.CurrentCellChanged += (s, e) => { if (!building && view.CurrentCell != null) { currentRow = RowAt(view.CurrentCell.RowIndex); currentColumn = ColumnAt(view.CurrentCell.ColumnIndex); } };
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.RowHeaderMouseClick += (s, e) => ToggleDetails(RowAt(e.RowIndex));
            view.CellDoubleClick += (s, e) => ToggleDetails(RowAt(e.RowIndex));
            view.Scroll += (s, e) => PlaceDetailHosts();
            view.SizeChanged += (s, e) => PlaceDetailHosts();
            view.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowContextMenu(e.Location); };
        }

        public GridViewTemplate MasterTemplate { get; }
        public GridTableElement TableElement { get; } = new GridTableElement();
        public GridViewColumnCollection Columns => MasterTemplate.Columns;
        public GridViewRowCollection Rows => MasterTemplate.Rows;
        public List<GridViewRowInfo> ChildRows => MasterTemplate.ChildRows;
        public GroupDescriptorCollection GroupDescriptors => MasterTemplate.GroupDescriptors;
        public SortDescriptorCollection SortDescriptors => MasterTemplate.SortDescriptors;
        public IGridViewDefinition ViewDefinition { get; set; } = new TableViewDefinition();

        public bool AllowAddNewRow { get; set; } = true;
        public SystemRowPosition AddNewRowPosition { get; set; }
        public RadGridViewNewRowEnterKeyMode NewRowEnterKeyMode { get; set; }
        public GridViewSelectionMode SelectionMode
        {
            get => view.SelectionMode == DataGridViewSelectionMode.FullRowSelect ? GridViewSelectionMode.FullRowSelect : GridViewSelectionMode.CellSelect;
            set => view.SelectionMode = value == GridViewSelectionMode.FullRowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
        }
        public bool AutoSizeRows { get; set; }
        public bool AllowAutoSizeColumns { get; set; }
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }
        public bool EnableFiltering { get; set; }
        public bool ShowFilteringRow { get; set; } = true;
        public bool ShowHeaderCellButtons { get; set; }
        public bool ShowNoDataText { get; set; }
        public bool ShowRowErrors { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowGroupPanelScrollbars { get; set; }

        public event GridViewBindingCompleteEventHandler DataBindingComplete;
        public event ContextMenuOpeningEventHandler ContextMenuOpening;
        public event GroupSummaryEvaluationEventHandler GroupSummaryEvaluate;
        public event EventHandler ValueChanged;
        public event GridViewCellValueEventHandler CopyingCellClipboardContent;
        public event GridViewCellValueEventHandler PastingCellClipboardContent;
        public event GridViewCollectionChangingEventHandler RowsChanging { add => Rows.CollectionChanging += value; remove => Rows.CollectionChanging -= value; }
        public event GridViewCellEventHandler CellEditorInitialized;
        public event CellFormattingEventHandler CellFormatting;
        public event CellFormattingEventHandler ViewCellFormatting;
        public event GridViewCellCancelEventHandler CellBeginEdit;
        public event GridViewCellEventHandler CellEndEdit;

        /// <summary>A list, DataTable or DataView; setting it rebuilds the rows and the view, then raises DataBindingComplete.</summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                currentRow = null;
                MasterTemplate.Bind(value);
                RefreshView();
                if (value != null) DataBindingComplete?.Invoke(this, new GridViewBindingCompleteEventArgs(ListChangedType.Reset));
            }
        }

        public GridViewRowInfo CurrentRow
        {
            get => currentRow;
            set { currentRow = value; SelectInView(); }
        }

        public GridViewDataColumn CurrentColumn
        {
            get => currentColumn ?? Columns.FirstOrDefault(c => c.IsVisible);
            set { currentColumn = value; SelectInView(); }
        }

        /// <summary>The formatted cell of the current row and column.</summary>
        public GridDataCellElement CurrentCell =>
            CurrentRow == null || CurrentColumn == null ? null : TableElement.VisualRows.FirstOrDefault(r => r.RowInfo == CurrentRow)
                ?.VisualCells.OfType<GridDataCellElement>().FirstOrDefault(c => c.ColumnInfo == CurrentColumn);

        public ReadOnlyCollection<GridViewRowInfo> SelectedRows => Rows.Where(r => r.IsSelected).ToList().AsReadOnly();

        /// <summary>The cells selected in the hosted table that belong to a bound row and column.</summary>
        public ReadOnlyCollection<GridViewCellInfo> SelectedCells => view.SelectedCells.Cast<DataGridViewCell>()
            .Where(c => RowAt(c.RowIndex) != null && ColumnAt(c.ColumnIndex) != null)
            .Select(c => RowAt(c.RowIndex).Cells[ColumnAt(c.ColumnIndex).Name]).ToList().AsReadOnly();

        /// <summary>The hosted table the view is drawn in.</summary>
        public DataGridView GridControl => view;

        protected virtual void OnLoad(Size desiredSize) { }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnLoad(Size);
        }

        public void BestFitColumns() => BestFitColumns(BestFitColumnMode.AllCells);

        /// <summary>Sets each visible column's width to its widest header and/or cell text, as the mode asks.</summary>
        public void BestFitColumns(BestFitColumnMode mode)
        {
            bool headers = (mode & BestFitColumnMode.HeaderCells) != 0, cells = (mode & (BestFitColumnMode.DataCells | BestFitColumnMode.DisplayedDataCells)) != 0;
            foreach (GridViewDataColumn column in Columns.Where(c => c.IsVisible))
            {
                int width = headers ? TextRenderer.MeasureText(column.HeaderText ?? "", Font).Width : 0;
                if (cells)
                    foreach (GridRowElement row in TableElement.VisualRows.Where(r => r.RowInfo is GridViewDataRowInfo))
                        foreach (GridCellElement cell in row.VisualCells.Where(c => c.ColumnInfo == column))
                            width = Math.Max(width, TextRenderer.MeasureText(cell.Text ?? "", Font).Width);
                if (headers || cells) column.Width = Math.Max(column.MinWidth, width + 12);
            }
            RefreshView();
        }

        /// <summary>Rebuilds the formatted view (groups, cell texts, colours, formatting events) and the hosted table.</summary>
        public void RefreshView()
        {
            if (building) return;
            building = true;
            try
            {
                MasterTemplate.BuildChildRows(EvaluateGroupHeader);
                Dictionary<GridViewRowInfo, List<BaseFormattingObject>> formats = EvaluateConditions();
                TableElement.VisualRows.Clear();
                GridViewInfo master = MasterView;
                if (MasterTemplate.AllowSearchRow) TableElement.VisualRows.Add(SystemRowElement(master.TableSearchRow, null, (c, r) => null));
                if (MasterTemplate.ShowColumnHeaders) TableElement.VisualRows.Add(SystemRowElement(master.TableHeaderRow, null, (c, r) => new GridHeaderCellElement(c, r)));
                if (EnableFiltering && ShowFilteringRow) TableElement.VisualRows.Add(SystemRowElement(master.TableFilteringRow, null, (c, r) => new GridFilterCellElement(c, r)));
                if (AllowAddNewRow && AddNewRowPosition == SystemRowPosition.Top) TableElement.VisualRows.Add(SystemRowElement(master.TableAddNewRow, null, (c, r) => new GridDataCellElement(c, r)));
                List<GridViewRowInfo> shown = Rows.Where(r => r.IsVisible).ToList();
                if (GroupDescriptors.Count == 0)
                    foreach (GridViewSummaryRowItem item in MasterTemplate.SummaryRowsTop)
                        TableElement.VisualRows.Add(SummaryRowElement(new GridViewSummaryRowInfo(MasterTemplate) { Item = item, SummedRows = shown }));
                foreach (GridViewRowInfo row in Flatten(ChildRows))
                {
                    if (row is GridViewGroupRowInfo group) TableElement.VisualRows.Add(GroupElement(group));
                    else if (row is GridViewSummaryRowInfo summary) TableElement.VisualRows.Add(SummaryRowElement(summary));
                    else if (row is GridViewDetailsRowInfo details) TableElement.VisualRows.Add(DetailsRowElement(details));
                    else TableElement.VisualRows.Add(RowElement(row, formats));
                }
                foreach (GridViewSummaryRowItem item in MasterTemplate.SummaryRowsBottom)
                    TableElement.VisualRows.Add(SummaryRowElement(new GridViewSummaryRowInfo(MasterTemplate) { Item = item, SummedRows = shown }));
                if (AllowAddNewRow && AddNewRowPosition == SystemRowPosition.Bottom) TableElement.VisualRows.Add(SystemRowElement(master.TableAddNewRow, null, (c, r) => new GridDataCellElement(c, r)));
                TableElement.ShowRows();
                if (MergeCellsMode != MergeCellsMode.None) TableElement.MergeCells(Columns.Where(c => c.IsVisible && c.AllowCellMerging));
                GridViewElement.GroupPanelElement.Update(GroupDescriptors, Columns);
                columnChooser?.ColumnChooserControl.ColumnChooserElement.Update(Columns.Where(c => !c.IsVisible));
                FillView();
            }
            finally { building = false; }
        }

        /// <summary>The rows in view order: a group row, its top summary rows and its rows; a data row and, when expanded, its details row.</summary>
        private static IEnumerable<GridViewRowInfo> Flatten(IEnumerable<GridViewRowInfo> rows) =>
            rows.SelectMany(r => r is GridViewGroupRowInfo g ? new[] { r }.Concat(g.TopSummaryRows).Concat(Flatten(r.ChildRows))
                : r.IsExpanded && r.DetailsRow != null ? new[] { r, r.DetailsRow } : new[] { r });

        private void EvaluateGroupHeader(GridViewGroupRowInfo group)
        {
            string names = string.Join(", ", GroupDescriptors[group.Group.Level].GroupNames.Select(n => Columns[n.PropertyName]?.HeaderText ?? n.PropertyName));
            GroupSummaryEvaluationEventArgs e = new GroupSummaryEvaluationEventArgs(group.HeaderText, group.Group, "{0}",
                new GridViewSummaryItem { Name = names }, group, group);
            GroupSummaryEvaluate?.Invoke(this, e);
            group.HeaderText = group.Group.Header = e.FormatString.Contains("{0}") ? string.Format(e.FormatString, e.Value) : e.FormatString;
        }

        private GridRowElement GroupElement(GridViewGroupRowInfo group)
        {
            GridRowElement element = new GridRowElement(group);
            element.VisualCells.Add(new GridGroupExpanderCellElement(null, element));
            element.VisualCells.Add(new GridGroupContentCellElement(group) { Text = group.HeaderText });
            return element;
        }

        /// <summary>A system row (search, headers, filtering, new row): one cell per visible column, or one cell for the search row.</summary>
        private GridRowElement SystemRowElement(GridViewRowInfo row, object unused, Func<GridViewDataColumn, GridViewRowInfo, GridCellElement> cell)
        {
            GridRowElement element = new GridRowElement(row);
            if (row is GridViewSearchRowInfo)
            {
                element.VisualCells.Add(new GridSearchCellElement(row));
                return element;
            }
            element.VisualCells.Add(new GridRowHeaderCellElement(row));
            foreach (GridViewDataColumn column in Columns.Where(c => c.IsVisible))
                element.VisualCells.Add(cell(column, row));
            return element;
        }

        /// <summary>A summary row: each visible column's cell shows the aggregates of its summary items over the summed rows.</summary>
        private GridRowElement SummaryRowElement(GridViewSummaryRowInfo row)
        {
            GridRowElement element = new GridRowElement(row);
            element.VisualCells.Add(new GridRowHeaderCellElement(row));
            foreach (GridViewDataColumn column in Columns.Where(c => c.IsVisible))
            {
                IEnumerable<string> texts = row.Item.Where(i => i.Name == column.Name)
                    .Select(i => string.Format(i.FormatString ?? "{0}", Aggregate(i.Aggregate, row.SummedRows.Select(r => r.Cells[column.Name].Value).Where(v => v != null && v != DBNull.Value).ToList())));
                element.VisualCells.Add(new GridSummaryCellElement(column, row) { Text = string.Join(" ", texts) });
            }
            return element;
        }

        private static object Aggregate(GridAggregateFunction function, List<object> values)
        {
            switch (function)
            {
                case GridAggregateFunction.Count: return values.Count;
                case GridAggregateFunction.Min: return values.Count == 0 ? null : values.Min(v => v as IComparable);
                case GridAggregateFunction.Max: return values.Count == 0 ? null : values.Max(v => v as IComparable);
                case GridAggregateFunction.Sum: return values.Sum(v => Convert.ToDecimal(v));
                case GridAggregateFunction.Avg: return values.Count == 0 ? (object)null : values.Average(v => Convert.ToDecimal(v));
                case GridAggregateFunction.First: return values.FirstOrDefault();
                case GridAggregateFunction.Last: return values.LastOrDefault();
                default: return null;
            }
        }

        /// <summary>The row under an expanded row: one cell hosting the child view.</summary>
        private GridRowElement DetailsRowElement(GridViewDetailsRowInfo row)
        {
            GridDetailViewRowElement element = new GridDetailViewRowElement(row);
            element.VisualCells.Add(MakeCell(element, null, typeof(GridDetailViewCellElement)));
            return element;
        }

        /// <summary>A cell of the grid's own type, unless CreateCell supplies a cell of its own or names another type.</summary>
        private GridCellElement MakeCell(GridRowElement row, GridViewDataColumn column, Type cellType)
        {
            GridViewCreateCellEventArgs args = new GridViewCreateCellEventArgs(row, column, cellType);
            CreateCell?.Invoke(this, args);
            Type type = args.CellType;
            return args.CellElement
                ?? (type == typeof(GridDataCellElement) ? new GridDataCellElement(column, row.RowInfo)
                : type == typeof(GridHyperlinkCellElement) ? new GridHyperlinkCellElement(column, row.RowInfo)
                : type == typeof(GridCommandCellElement) ? new GridCommandCellElement(column, row)
                : type == typeof(GridDetailViewCellElement) ? new GridDetailViewCellElement(column, row)
                : (GridCellElement)Activator.CreateInstance(type, column, row));
        }

        private GridRowElement RowElement(GridViewRowInfo row, Dictionary<GridViewRowInfo, List<BaseFormattingObject>> formats)
        {
            GridRowElement element = new GridDataRowElement(row);
            GridRowHeaderCellElement header = new GridRowHeaderCellElement(row);
            element.VisualCells.Add(header);
            ViewCellFormatting?.Invoke(this, new CellFormattingEventArgs(header));
            formats.TryGetValue(row, out List<BaseFormattingObject> applied);
            foreach (GridViewDataColumn column in Columns.Where(c => c.IsVisible))
            {
                GridDataCellElement cell = (GridDataCellElement)MakeCell(element, column,
                    column is GridViewHyperlinkColumn ? typeof(GridHyperlinkCellElement) : column is GridViewCommandColumn ? typeof(GridCommandCellElement) : typeof(GridDataCellElement));
                cell.TextAlignment = column.TextAlignment;
                cell.Text = column.FormatValue(row.Cells[column.Name].Value);
                foreach (BaseFormattingObject f in applied ?? new List<BaseFormattingObject>())
                {
                    bool own = column.ConditionalFormattingObjectList.Contains(f);
                    if (f.RowForeColor != Color.Empty) cell.ForeColor = f.RowForeColor;
                    if (f.RowBackColor != Color.Empty) cell.BackColor = f.RowBackColor;
                    if (own && f.CellForeColor != Color.Empty) cell.ForeColor = f.CellForeColor;
                    if (own && f.CellBackColor != Color.Empty) cell.BackColor = f.CellBackColor;
                }
                CellFormattingEventArgs args = new CellFormattingEventArgs(cell);
                CellFormatting?.Invoke(this, args);
                ViewCellFormatting?.Invoke(this, args);
                element.VisualCells.Add(cell);
            }
            return element;
        }

        /// <summary>Evaluates every enabled expression formatting object over the rows (DataColumn expression syntax).</summary>
        private Dictionary<GridViewRowInfo, List<BaseFormattingObject>> EvaluateConditions()
        {
            Dictionary<GridViewRowInfo, List<BaseFormattingObject>> result = new Dictionary<GridViewRowInfo, List<BaseFormattingObject>>();
            List<ExpressionFormattingObject> conditions = Columns.SelectMany(c => c.ConditionalFormattingObjectList).OfType<ExpressionFormattingObject>()
                .Where(f => f.Enabled && !string.IsNullOrEmpty(f.Expression)).ToList();
            // Conditions are evaluated as ADO.NET DataColumn expressions, so only that syntax and
            // its functions are understood, unlike the library's own expression engine. A column's
            // type comes from the first row whose value is not null, and string is used when none
            // exists. An expression the DataTable rejects is skipped without error.
            if (conditions.Count == 0 || Rows.Count == 0) return result;
            DataTable table = new DataTable();
            foreach (GridViewDataColumn column in Columns)
            {
                Type type = Rows.Select(r => r.Cells[column.Name].Value).FirstOrDefault(v => v != null && v != DBNull.Value)?.GetType() ?? typeof(string);
                table.Columns.Add(column.Name, type);
            }
            foreach (GridViewRowInfo row in Rows)
                table.Rows.Add(Columns.Select(c => c.Cells(row) ?? DBNull.Value).ToArray());
            for (int i = 0; i < conditions.Count; i++)
            {
                try { table.Columns.Add("__condition" + i, typeof(bool), conditions[i].Expression); }
                catch (Exception) { continue; }
                for (int r = 0; r < Rows.Count; r++)
                    if (table.Rows[r]["__condition" + i] is bool hit && hit)
                    {
                        if (!result.TryGetValue(Rows[r], out List<BaseFormattingObject> list)) result[Rows[r]] = list = new List<BaseFormattingObject>();
                        list.Add(conditions[i]);
                    }
            }
            return result;
        }

        private void FillView()
        {
            ClearDetailHosts();
            view.Columns.Clear();
            List<GridViewDataColumn> visible = Columns.Where(c => c.IsVisible).ToList();
            foreach (GridViewDataColumn column in visible)
                // A column of images shows them; any other shows its cells' texts.
                view.Columns.Add(typeof(Image).IsAssignableFrom(column.DataType) ? new DataGridViewImageColumn { Name = column.Name, HeaderText = column.HeaderText, Width = Math.Max(column.Width, 4), ImageLayout = DataGridViewImageCellLayout.Zoom }
                    : new DataGridViewTextBoxColumn { Name = column.Name, HeaderText = column.HeaderText, Width = Math.Max(column.Width, 4), ReadOnly = column.ReadOnly,
                    // Fill mode shares the view's width among the columns in proportion to their widths.
                    AutoSizeMode = AutoSizeColumnsMode == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet, FillWeight = Math.Max(column.Width, 4) });
            view.RowHeadersWidth = Math.Max(TableElement.RowHeaderColumnWidth, 4);
            if (visible.Count == 0) return;
            // Only data, group and details rows are copied into the hosted table. The search,
            // filtering, new-row and summary rows are built as elements but never appear on
            // screen, unlike the library, which draws them. Column headers come from the
            // DataGridView's own header row.
            foreach (GridRowElement element in TableElement.VisualRows.Where(r => r.RowInfo is GridViewDataRowInfo || r.RowInfo is GridViewGroupRowInfo || r.RowInfo is GridViewDetailsRowInfo))
            {
                DataGridViewRow row = view.Rows[view.Rows.Add()];
                row.Tag = element.RowInfo;
                row.Height = Math.Max(TableElement.RowHeight, 4);
                if (element is GridDetailViewRowElement details)
                {
                    HostDetails(row, details.ContentCell);
                    continue;
                }
                // A row with a child view shows whether it is expanded in its header; clicking the header or double-clicking the row expands or collapses it.
                if (element.RowInfo.DetailsRow != null) row.HeaderCell.Value = element.RowInfo.IsExpanded ? "-" : "+";
                if (element.RowInfo is GridViewGroupRowInfo)
                {
                    // A group row shows only its header text in the first cell and is made
                    // read-only. The stub gives it no expander, unlike the library's group rows.
                    row.Cells[0].Value = element.VisualCells.OfType<GridGroupContentCellElement>().First().Text;
                    row.ReadOnly = true;
                    row.DefaultCellStyle.BackColor = SystemColors.ControlLight;
                    continue;
                }
                foreach (GridCellElement cell in element.VisualCells)
                {
                    if (cell is GridRowHeaderCellElement) { row.HeaderCell.Value = cell.Text; continue; }
                    DataGridViewCell target = row.Cells[visible.IndexOf(cell.ColumnInfo)];
                    target.Value = target is DataGridViewImageCell ? element.RowInfo.Cells[cell.ColumnInfo.Name].Value as Image : cell.Text;
                    if (cell.ForeColor != Color.Empty) target.Style.ForeColor = cell.ForeColor;
                    if (cell.BackColor != Color.Empty) target.Style.BackColor = cell.BackColor;
                }
            }
            SelectInView();
        }

        /// <summary>Expands or collapses a row that has a child view.</summary>
        private static void ToggleDetails(GridViewRowInfo row)
        {
            if (row != null && !(row is GridViewDetailsRowInfo) && row.DetailsRow != null) row.IsExpanded = !row.IsExpanded;
        }

        private readonly List<Control> detailHosts = new List<Control>();

        /// <summary>A details row hosts the property grid its cell holds, as a WinForms property grid laid over the row.</summary>
        private void HostDetails(DataGridViewRow row, GridDetailViewCellElement cell)
        {
            row.ReadOnly = true;
            PropertyGridElement grid = cell?.Children.OfType<PropertyGridElement>().FirstOrDefault();
            if (grid == null) return;
            row.Height = grid.MaxSize.Height > 0 ? grid.MaxSize.Height : grid.PropertyTableElement.ItemHeight * 8;
            Control host = grid.PropertyTableElement.CreateHost();
            host.Tag = row;
            detailHosts.Add(host);
            view.Controls.Add(host);
            PlaceDetailHosts();
        }

        private void ClearDetailHosts()
        {
            foreach (Control host in detailHosts) host.Dispose();
            detailHosts.Clear();
        }

        private void PlaceDetailHosts()
        {
            foreach (Control host in detailHosts)
            {
                DataGridViewRow row = (DataGridViewRow)host.Tag;
                Rectangle bounds = row.Index < 0 ? Rectangle.Empty : view.GetRowDisplayRectangle(row.Index, false);
                int left = view.RowHeadersVisible ? view.RowHeadersWidth : 0;
                host.Bounds = new Rectangle(left, bounds.Top, Math.Max(view.ClientSize.Width - left, 1), Math.Max(bounds.Height, 1));
                host.Visible = bounds.Height > 0;
            }
        }

        private void SelectInView()
        {
            if (building && view.Rows.Count == 0) return;
            foreach (GridViewRowInfo row in Rows) row.IsSelected = row == currentRow;
            DataGridViewRow target = view.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == currentRow);
            int column = currentColumn == null ? 0 : Math.Max(0, view.Columns.IndexOf(view.Columns[currentColumn.Name]));
            if (target != null && view.Columns.Count > 0)
            {
                bool was = building;
                building = true;
                try { view.CurrentCell = target.Cells[column]; } catch (Exception) { }
                finally { building = was; }
            }
        }

        private GridViewRowInfo RowAt(int index) => index >= 0 && index < view.Rows.Count ? view.Rows[index].Tag as GridViewRowInfo : null;
        private GridViewDataColumn ColumnAt(int index) => index >= 0 && index < view.Columns.Count ? Columns[view.Columns[index].Name] : null;

        /// <summary>Starts editing the current cell unless the column is read-only or a CellBeginEdit handler cancels.</summary>
        public bool BeginEdit() => CurrentRow is GridViewDataRowInfo && CurrentColumn != null && !CurrentColumn.ReadOnly && RaiseCellBeginEdit(CurrentRow, CurrentColumn);

        private bool RaiseCellBeginEdit(GridViewRowInfo row, GridViewDataColumn column)
        {
            if (row == null || column == null || row is GridViewGroupRowInfo) return false;
            GridViewCellCancelEventArgs args = new GridViewCellCancelEventArgs(row, column);
            CellBeginEdit?.Invoke(this, args);
            if (!args.Cancel) CellEditorInitialized?.Invoke(this, new GridViewCellEventArgs(row, column));
            return !args.Cancel;
        }

        /// <summary>Writes an edited value back to the bound item, raises ValueChanged and CellEndEdit, and refreshes the view.</summary>
        public void EndEdit(GridViewRowInfo row, GridViewDataColumn column, object value)
        {
            if (row == null || column == null) return;
            row.Cells[column.Name].Value = value;
            ValueChanged?.Invoke(this, EventArgs.Empty);
            CellEndEdit?.Invoke(this, new GridViewCellEventArgs(row, column));
            if (!building) BeginInvokeRefresh();
        }

        private bool refreshPending;

        /// <summary>Redraws the view once the current message is handled; changes made meanwhile share that one redraw.</summary>
        internal void BeginInvokeRefresh()
        {
            if (!IsHandleCreated) { RefreshView(); return; }
            if (refreshPending) return;
            refreshPending = true;
            BeginInvoke(new MethodInvoker(() => { refreshPending = false; RefreshView(); }));
        }

        /// <summary>Right-click: asks ContextMenuOpening for the menu and shows it at the location; returns the shown strip.</summary>
        public ContextMenuStrip ShowContextMenu(Point location)
        {
            DataGridView.HitTestInfo hit = view.HitTest(location.X, location.Y);
            GridViewDataColumn column = ColumnAt(hit.ColumnIndex);
            GridRowElement header = TableElement.GetRowElement(MasterView.TableHeaderRow);
            object provider = hit.Type == DataGridViewHitTestType.ColumnHeader ? header?.VisualCells.FirstOrDefault(c => c.ColumnInfo == column)
                : hit.Type == DataGridViewHitTestType.Cell ? TableElement.GetCellElement(RowAt(hit.RowIndex), column) : null;
            // A header cell gets a menu holding only the column chooser. A data cell gets no menu
            // unless a ContextMenuOpening handler supplies one. The library offers fuller default
            // menus, such as sorting and grouping on headers and copy and paste on cells.
            ContextMenuOpeningEventArgs args = new ContextMenuOpeningEventArgs(provider is GridHeaderCellElement ? HeaderMenu() : null) { ContextMenuProvider = provider };
            ContextMenuOpening?.Invoke(this, args);
            if (args.Cancel || args.ContextMenu == null) return null;
            return args.ContextMenu.Show(this, location);
        }

        /// <summary>A header cell's menu: the column chooser.</summary>
        private RadDropDownMenu HeaderMenu()
        {
            RadMenuItem chooser = new RadMenuItem("Column Chooser");
            chooser.Click += (s, e) => ShowColumnChooser();
            RadContextMenu menu = new RadContextMenu();
            menu.Items.Add(chooser);
            return menu.DropDown;
        }

        /// <summary>A small window of check boxes that show or hide the columns.</summary>
        public void ShowColumnChooser()
        {
            // The chooser is a plain window with one check box per column, labelled with the
            // column's Name rather than its header text. It lists every column, visible or hidden.
            // Ticking or clearing a box sets the column's IsVisible, which refreshes the view
            // through the column collection's Changed event. The library's chooser instead lists
            // hidden columns to drag back onto the grid.
            Form chooser = new Form { Text = "Column Chooser", Width = 220, Height = 300, StartPosition = FormStartPosition.CenterParent };
            CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (GridViewDataColumn column in Columns) list.Items.Add(column.Name, column.IsVisible);
            list.ItemCheck += (s, e) => Columns[(string)list.Items[e.Index]].IsVisible = e.NewValue == CheckState.Checked;
            chooser.Controls.Add(list);
            chooser.Show(this);
        }
    }

    internal static class GridColumnExtensions
    {
        internal static object Cells(this GridViewDataColumn column, GridViewRowInfo row)
        {
            object value = row.Cells[column.Name].Value;
            return value is Enum ? value.ToString() : value;
        }
    }
}
