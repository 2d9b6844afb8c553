/*
 * Extends the Telerik grid with a fixed look, row numbers in the row header, automatic column
 * sizing, a custom context menu, date-aware grouping and read-only primary-key cells. AutoBinding
 * copies DataTableBase objects into DataBindingItems and, on the UI thread, AutoBinding_Execute
 * builds one typed column per public property of the first item. It merges in any columns already
 * added through AddColumn, then binds the list, which raises DataBindingComplete to size the
 * columns. IsSetColumn and ComboBoxCollection tie these steps together: combo lists must be
 * registered, and columns added, before the binding that rebuilds columns. AddColumn clears
 * IsSetColumn, so the next binding rebuilds. The static CultureInfo is shared by every instance
 * and formats the generated number and date columns and title-cased headers.
 */
using FENVATEC.DATA;
using static FENVATEC.DATA.CustomerAttributes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Telerik.Data.Expressions;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;

namespace FENVATEC.CONTROL
{
    /// <summary>
    /// Event handlers are wired in the constructor, so every behavior below applies from creation,
    /// except in the designer.
    /// </summary>
    public class GridViewEx : RadGridView
    {
        /// <summary>
        /// The theme lookup uses the base grid's class name, so themes defined for RadGridView also
        /// style this subclass.
        /// </summary>
        public override string ThemeClassName => typeof(RadGridView).FullName;

        /// <summary>
        /// Keyed by property name. When AutoBinding_Execute rebuilds columns, a property whose name
        /// is a key becomes a combo box column bound to that list, showing each item's Display
        /// member and storing its Value member. Entries added after the columns are built have no
        /// effect until a rebuild.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public Dictionary<string, List<ComboBoxItem>> ComboBoxCollection { get; } = new Dictionary<string, List<ComboBoxItem>>();

        /// <summary>
        /// Gates both the row-number text drawn in ViewCellFormatting and the row-header width
        /// measured after binding.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowRowNumber { get; set; } = true;

        /// <summary>
        /// Cleared and refilled on every AutoBinding call, and this same list instance is then
        /// assigned as the DataSource.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public List<object> DataBindingItems { get; set; } = new List<object>();

        [Browsable(false), DefaultValue(null)]
        public RadContextMenu ContextMenu { get; set; } = null;

        /// <summary>
        /// Becomes true once AutoBinding_Execute has built the columns. Later bindings then reuse
        /// them unless reset is passed or AddColumn has cleared the flag.
        /// </summary>
        [Browsable(false), DefaultValue(false)]
        public bool IsSetColumn { get; set; } = false;

        /// <summary>
        /// Pressing this key best-fits all columns. The key is still passed on to the base handler
        /// afterwards.
        /// </summary>
        public Keys ColumnResizeKey { get; set; } = Keys.F6;

        /// <summary>
        /// Read only by the first AddColumn overload. The typed overload and the generated columns
        /// always title-case their headers.
        /// </summary>
        [Browsable(true), DefaultValue(true)]
        public bool HeaderTextToTitleCase { get; set; } = true;

        /// <summary>
        /// Bit flags selecting which date parts make up a date column's group key in GetGroupKey.
        /// Date is 1+2+4 = 7.
        /// </summary>
        [Flags]
        public enum eDateTimeGroupKey
        {
            None = 0,
            Year = 1,
            Month = 2,
            Day = 4,
            Hour = 8,
            Minute = 16,
            Second = 32,
            Date = Day + Month + Year
        }

        /// <summary>
        /// With the default Date value, date cells group by the text "yyyy-MM-dd", so times on the
        /// same day fall into one group.
        /// </summary>
        [Browsable(false), DefaultValue(eDateTimeGroupKey.Date)]
        public eDateTimeGroupKey DateTimeGroupKey { get; set; } = eDateTimeGroupKey.Date;

        /// <summary>
        /// Static, so it is shared by all grids. It is captured from the current culture once, when
        /// the type initializes. Generated columns take this reference as their FormatInfo when
        /// they are built.
        /// </summary>
        public static System.Globalization.CultureInfo CultureInfo { get; set; } = System.Globalization.CultureInfo.CurrentCulture;

        public GridViewEx()
            : base()
        {
            // In the designer the grid keeps base defaults: no layout, handlers, context menu or
            // expression context are set up.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            SetLayout();
            SetEventHandler();

            // The expression context is global to the Telerik expression engine. It is replaced
            // only when it is not already this exact type, so creating many grids installs it once
            // and keeps it.
            if (ExpressionContext.Context.GetType() != typeof(CustomerExpressionContext))
                ExpressionContext.Context = new CustomerExpressionContext();
        }

        protected void SetLayout()
        {
            // Header text, default row height and the row-header width measured after binding all
            // depend on this font.
            this.Font = new Font(new FontFamily("돋움체"), 9);
            this.AllowAddNewRow = false;
            this.AddNewRowPosition = SystemRowPosition.Top;
            this.NewRowEnterKeyMode = RadGridViewNewRowEnterKeyMode.EnterMovesToNextRow;
            // Cell selection is why Clipboard_CurrentRowValue falls back to the rows of
            // SelectedCells when no whole rows are selected.
            this.SelectionMode = GridViewSelectionMode.CellSelect;
            this.AutoSizeRows = false;
            this.TableElement.RowHeight = 20;
            this.AllowAutoSizeColumns = false;
            // Fill mode stretches the columns across the grid, within the half-width cap that
            // DataBindingComplete applies.
            this.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.EnableFiltering = true;
            // Filtering stays enabled but the filter row is hidden, so filtering is reached
            // through the header cell buttons turned on below.
            this.ShowFilteringRow = false;
            this.ShowHeaderCellButtons = true;
            this.ShowNoDataText = true;
            this.ShowRowErrors = true;
            this.ShowGroupedColumns = true;
            this.ShowGroupPanelScrollbars = true;
            // Routes grouping through PerformGrouping, so date columns group by a formatted key
            // instead of their exact value.
            this.MasterTemplate.GroupPredicate = PerformGrouping;

            // The property starts as null, so the menu is normally created here before the default
            // items are added.
            if (ContextMenu == null) ContextMenu = new RadContextMenu();

            // The resulting order is Column Chooser, separator, Copy Cell Text, Copy Row Text,
            // separator, Export Excel, because passing true adds a separator before that item.
            AddContextMenu("Column Chooser", ShowColumnChooser);
            AddContextMenu("Copy Cell Text", Clipboard_CurrentCellValue, true);
            AddContextMenu("Copy Row Text", Clipboard_CurrentRowValue, false);
            AddContextMenu("Export Excel", ExportExcelDialog, true);
        }

        protected void SetEventHandler()
        {
            // Several of these handlers are empty. Only MouseDown, DataBindingComplete,
            // ContextMenuOpening, GroupSummaryEvaluate, CellFormatting, CellBeginEdit and
            // ViewCellFormatting change behavior.
            this.MouseDown += GridViewEx_MouseDown;
            this.DataBindingComplete += GridViewEx_DataBindingComplete;
            this.ContextMenuOpening += GridViewEx_ContextMenuOpening;
            this.GroupSummaryEvaluate += GridViewEx_GroupSummaryEvaluate;
            this.ValueChanged += GridViewEx_ValueChanged;
            this.CopyingCellClipboardContent += GridViewEx_CopyingCellClipboardContent;
            this.PastingCellClipboardContent += GridViewEx_PastingCellClipboardContent;
            this.RowsChanging += GridViewEx_RowChanging;
            this.Rows.CollectionChanged += GridViewEx_RowsCollectionChanged;
            this.CellEditorInitialized += GridViewEx_CellEditorInitialized;
            this.CellFormatting += GridViewEx_CellFormatting;

            this.CellBeginEdit += GridViewEx_CellBeginEdit;
            this.CellEndEdit += GridViewEx_CellEndEdit;

            this.ViewCellFormatting += GridViewEx_ViewCellFormatting;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
        }

        /// <summary>
        /// Sizes the columns to the visible cells when the control first loads, before any data
        /// binding has fitted them.
        /// </summary>
        protected override void OnLoad(Size desiredSize)
        {
            base.OnLoad(desiredSize);
            this.BestFitColumns(BestFitColumnMode.DisplayedCells);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Any failure while fitting is logged and not rethrown, so the key still reaches
                // base processing below.
                if (keyData == this.ColumnResizeKey) this.BestFitColumns();
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region EventHandler     

        /// <summary>
        /// Maps the mouse side buttons to paging: XButton1 sends Keys.Next (Page Down) and XButton2
        /// sends Keys.Prior (Page Up) through the grid's own key handling.
        /// </summary>
        private void GridViewEx_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.XButton1:
                    this.OnKeyDown(new KeyEventArgs(Keys.Next));
                    break;

                case MouseButtons.XButton2:
                    this.OnKeyDown(new KeyEventArgs(Keys.Prior));
                    break;
            }
        }

        /// <summary>
        /// Runs after each binding. It fits the column widths, caps each one at half the grid
        /// width, and sizes the row header to the digits of the row count, all inside one layout
        /// suspension.
        /// </summary>
        private void GridViewEx_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            this.SuspendLayout();

            //row width
            ICollection<object> items = this.DataSource as ICollection<object>;
            // Only a source implementing ICollection<object>, such as the List<object> from
            // AutoBinding, reaches the count-based branch. Other sources, and empty lists, fit the
            // displayed cells only.
            if (items == null || items.Count < 1)
                this.BestFitColumns(BestFitColumnMode.DisplayedCells);
            else
            {
                // Below 500 items every cell is measured. At 500 or more only displayed data,
                // header and filter cells are measured, which keeps large bindings fast.
                if (items.Count < 500)
                    this.BestFitColumns(BestFitColumnMode.AllCells);
                else
                    this.BestFitColumns(BestFitColumnMode.DisplayedDataCells | BestFitColumnMode.DisplayedCells | BestFitColumnMode.HeaderCells | BestFitColumnMode.FilterCells);
            }

            //adjust width
            foreach (GridViewDataColumn col in this.Columns)
                if (col.Width > this.Width * 0.5f) col.Width = (int)(this.Width * 0.5f);

            //rowHeader width
            if (ShowRowNumber)
                this.TableElement.RowHeaderColumnWidth = (int)this.CreateGraphics().MeasureString(this.Rows.Count.ToString(), this.Font).Width + 16;

            // For example, a grid 800 pixels wide limits a best-fit width of 520 to 400. The row
            // header for 1234 rows is the measured width of "1234" plus 16 pixels.
            this.ResumeLayout();
        }

        /// <summary>
        /// Replaces the grid's built-in menu with this control's menu for every element that is
        /// right-clicked, as long as ContextMenu is set.
        /// </summary>
        private void GridViewEx_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            if (this.ContextMenu != null)
                e.ContextMenu = this.ContextMenu.DropDown;
        }

        /// <summary>
        /// Formats summaries shown in group headers, not those in summary rows, as "[group index]
        /// item name: value  Count=items". When the parent is not a group row the index prints as
        /// empty brackets.
        /// </summary>
        private void GridViewEx_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
        {
            if (e.Context.GetType() != typeof(GridViewSummaryRowInfo))
                e.FormatString = string.Format("[{0}] {1}: {2}  Count={3}",
                    (e.Parent as GridViewGroupRowInfo)?.Index,
                    e.SummaryItem.Name,
                    e.Value,
                    e.Group.ItemCount
                );
        }

        private void GridViewEx_ValueChanged(object sender, EventArgs e)
        {
        }

        private void GridViewEx_CopyingCellClipboardContent(object sender, GridViewCellValueEventArgs e)
        {
        }

        /// <summary>
        /// The data-bound item is fetched, but the handler returns either way, so pasting is not
        /// altered.
        /// </summary>
        private void GridViewEx_PastingCellClipboardContent(object sender, GridViewCellValueEventArgs e)
        {
            DataTableBase data = this.Rows[e.RowIndex].DataBoundItem as DataTableBase;
            if (data == null) { return; }
        }

        /// <summary>
        /// Every collection action falls through without action, so row changes are never cancelled
        /// or altered here.
        /// </summary>
        private void GridViewEx_RowChanging(object sender, GridViewCollectionChangingEventArgs e)
        {
            switch (e.Action)
            {
                case Telerik.WinControls.Data.NotifyCollectionChangedAction.Add:
                    break;

                case Telerik.WinControls.Data.NotifyCollectionChangedAction.Move:
                    break;

                case Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove:
                case Telerik.WinControls.Data.NotifyCollectionChangedAction.Replace:
                case Telerik.WinControls.Data.NotifyCollectionChangedAction.Reset:
                case Telerik.WinControls.Data.NotifyCollectionChangedAction.Undefined:
                    break;

                case Telerik.WinControls.Data.NotifyCollectionChangedAction.ItemChanged:
                    break;

                case Telerik.WinControls.Data.NotifyCollectionChangedAction.PropertyChanged:
                    break;
            }
        }

        private void GridViewEx_RowsCollectionChanged(object sender, Telerik.WinControls.Data.NotifyCollectionChangedEventArgs e)
        {
        }

        private void GridViewEx_CellEditorInitialized(object sender, GridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Blanks the text of date cells whose value is null or DateTime.MinValue, so unset dates
        /// show empty instead of the minimum date.
        /// </summary>
        private void GridViewEx_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            try
            {
                GridViewDataColumn col = e.CellElement.ColumnInfo as GridViewDataColumn;
                // The exact type is compared, so a column derived from GridViewDateTimeColumn is
                // not blanked.
                if (col.GetType() == typeof(GridViewDateTimeColumn))
                {
                    var value = e.CellElement.RowInfo.Cells[col.Name].Value;
                    DateTime date = DateTime.MinValue;
                    if (value != null)
                        date = Convert.ToDateTime(value);
                    if (date == DateTime.MinValue)
                    {
                        e.CellElement.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }

        /// <summary>
        /// Editing is refused for cells whose property on the bound DataTableBase carries
        /// PrimaryKeyAttribute with PrimaryKey set. Rows not bound to a DataTableBase, and columns
        /// with no matching property, edit normally.
        /// </summary>
        private void GridViewEx_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            DataTableBase data = e.Row.DataBoundItem as DataTableBase;
            if (data == null) { return; }

            System.Reflection.PropertyInfo prop = null;
            PrimaryKeyAttribute key = null;

            // The property is looked up by the column's FieldName, which AutoBinding_Execute sets
            // to the property name.
            prop = data.GetType().GetProperty(e.Column.FieldName);
            if (prop != null)
                key = prop.GetCustomAttribute(typeof(PrimaryKeyAttribute)) as PrimaryKeyAttribute;

            if (key != null && key.PrimaryKey)
            {
                e.Cancel = true;
            }
        }

        private void GridViewEx_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Draws the 1-based row number in data-row header cells. For example, RowIndex 0 shows
        /// "1".
        /// </summary>
        private void GridViewEx_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            try
            {
                if (!ShowRowNumber) return;

                if ((e.CellElement is GridRowHeaderCellElement) && ((e.Row as GridViewDataRowInfo) != null))
                {
                    e.CellElement.Text = (e.CellElement.RowIndex + 1).ToString();
                    e.CellElement.TextImageRelation = TextImageRelation.ImageBeforeText;
                }
                else
                {
                    // Cell elements are reused as the grid scrolls, so a non-data-row element must
                    // drop the local TextImageRelation it may have kept from an earlier data row.
                    e.CellElement.ResetValue(LightVisualElement.TextImageRelationProperty, ValueResetFlags.Local);
                }
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }

        #endregion EventHandler

        /// <summary>
        /// Adds a text box column. When no header is given it is derived from the field name:
        /// "ORDER_NO" becomes "ORDER NO", then with HeaderTextToTitleCase "order no" and "Order
        /// No", using the current culture rather than the static CultureInfo.
        /// </summary>
        public GridViewDataColumn AddColumn(string fieldName, string headerText = "", bool readOnly = true, string formatString = "")
        {
            // Clearing the flag makes the next AutoBinding rebuild its columns and merge this one
            // in.
            IsSetColumn = false;

            GridViewDataColumn column = null;
            if (string.IsNullOrEmpty(headerText))
            {
                headerText = fieldName.Replace('_', ' ');
                if (HeaderTextToTitleCase)
                {
                    TextInfo info = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
                    headerText = info.ToTitleCase(headerText.ToLower());
                }
            }

            column = new GridViewTextBoxColumn()
            {
                FieldName = fieldName,
                HeaderText = headerText,
                ReadOnly = readOnly,
                FormatString = formatString,
            };

            this.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Creates the column from the given type, which needs a parameterless constructor. Returns
        /// null, without touching IsSetColumn, when the instance is not a GridViewDataColumn. A
        /// missing header is always title-cased with the static CultureInfo.
        /// </summary>
        public GridViewDataColumn AddColumn(Type type, string fieldName, string headerText = "", bool readOnly = true, string formatString = "")
        {
            GridViewDataColumn column = Activator.CreateInstance(type) as GridViewDataColumn;
            if (column == null) return null;

            IsSetColumn = false;

            if (string.IsNullOrEmpty(headerText))
            {
                TextInfo info = CultureInfo.TextInfo;
                headerText = info.ToTitleCase(fieldName.Replace('_', ' ').ToLower());
            }

            column.FieldName = fieldName;
            column.HeaderText = headerText;
            column.ReadOnly = readOnly;
            column.FormatString = formatString;
            this.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Switches the grid to a column-groups view when it is not one already, which replaces any
        /// other view definition.
        /// </summary>
        public GridViewColumnGroup AddColumnGroup(List<string> columnNames, bool showHeader, string name, GridViewColumnGroup groupParent = null, int rowIndex = 0)
        {
            if (this.ViewDefinition.GetType() != typeof(ColumnGroupsViewDefinition))
                this.ViewDefinition = new ColumnGroupsViewDefinition();

            ColumnGroupsViewDefinition def = this.ViewDefinition as ColumnGroupsViewDefinition;
            GridViewColumnGroup group = null;
            // Groups are found by name under the parent, or at top level when there is none, and
            // created on first use. Repeated calls therefore reuse the same group.
            if (groupParent != null)
            {
                if (!groupParent.Groups.Contains(name)) groupParent.Groups.Add(new GridViewColumnGroup(name, name));
                group = groupParent.Groups[name];
            }
            else
            {
                if (!def.ColumnGroups.Contains(name)) def.ColumnGroups.Add(new GridViewColumnGroup(name, name));
                group = def.ColumnGroups[name];
            }
            group.ShowHeader = showHeader;

            //Row
            while (group.Rows.Count <= rowIndex) group.Rows.Add(new GridViewColumnGroupRow());
            foreach (string columnName in columnNames)
                group.Rows[rowIndex].ColumnNames.Add(columnName);

            return group;
        }

        /// <summary>
        /// Binds an array of DataTableBase objects. A call from another thread re-runs itself on
        /// the UI thread through Invoke, so the second InvokeRequired check below is then false.
        /// Failures are logged, not thrown.
        /// </summary>
        public void AutoBinding(DataTableBase[] data, bool reset = false)
        {
            try
            {
                if (InvokeRequired) { Invoke(new MethodInvoker(() => { AutoBinding(data, reset); })); return; }
                DataBindingItems.Clear();
                // A null array empties DataBindingItems but leaves the current DataSource as it
                // is.
                if (data == null) { return; }
                DataBindingItems.AddRange(data);

                if (InvokeRequired) Invoke(new MethodInvoker(() => { AutoBinding_Execute(DataBindingItems, reset); }));
                else AutoBinding_Execute(DataBindingItems, reset);
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }

        /// <summary>
        /// The source is detached first. An empty list leaves the grid unbound with its existing
        /// columns. Columns are rebuilt only on reset or when IsSetColumn is false, and otherwise
        /// the existing columns are reused.
        /// </summary>
        private void AutoBinding_Execute(List<object> dataBoundItems, bool reset)
        {
            this.DataSource = null;
            if (dataBoundItems == null || dataBoundItems.Count < 1) return;
            if (reset || !IsSetColumn)
            {
                // Snapshot of the current columns keyed by Name. A duplicate name would make Add
                // throw, and the catch in AutoBinding would then log it.
                Dictionary<string, GridViewDataColumn> columns = new Dictionary<string, GridViewDataColumn>();

                foreach (GridViewDataColumn gridCol in this.Columns)
                    columns.Add(gridCol.Name, gridCol);
                this.Columns.Clear();

                TextInfo info = CultureInfo.TextInfo;

                // The schema comes only from the first item's runtime type. Every item is expected
                // to expose the same properties.
                DataTableBase data = dataBoundItems[0] as DataTableBase;
                foreach (System.Reflection.PropertyInfo prop in data.GetType().GetProperties())
                {
                    GridViewDataColumn col = null;

                    // Type checks run in order: combo list, DateTime, int or long, decimal,
                    // double, then wrapped text. The first match wins. A nullable such as
                    // DateTime? matches none of the exact types and becomes text.
                    if (col == null && ComboBoxCollection.ContainsKey(prop.Name))
                    {
                        GridViewComboBoxColumn comboBoxCol = new GridViewComboBoxColumn();
                        comboBoxCol.TextAlignment = ContentAlignment.MiddleCenter;

                        var ds = ComboBoxCollection[prop.Name];
                        comboBoxCol.DataSource = ds;
                        comboBoxCol.DisplayMember = "Display";
                        comboBoxCol.ValueMember = "Value";
                        col = comboBoxCol;
                    }
                    if (col == null && prop.PropertyType == typeof(DateTime))
                    {
                        GridViewDateTimeColumn textBoxCol = new GridViewDateTimeColumn();
                        textBoxCol.TextAlignment = ContentAlignment.MiddleCenter;
                        textBoxCol.FormatInfo = GridViewEx.CultureInfo;
                        // With a short date pattern "yyyy-MM-dd" the format becomes "{0:yyyy-MM-dd
                        // HH:mm:ss}".
                        textBoxCol.FormatString = "{0:" + GridViewEx.CultureInfo.DateTimeFormat.ShortDatePattern + " HH:mm:ss}";
                        col = textBoxCol;
                    }
                    if (col == null && (prop.PropertyType == typeof(int) || prop.PropertyType == typeof(long)))
                    {
                        GridViewDecimalColumn textBoxCol = new GridViewDecimalColumn();
                        textBoxCol.TextAlignment = ContentAlignment.MiddleRight;
                        textBoxCol.FormatInfo = GridViewEx.CultureInfo;
                        // For example, 1234567 displays as "1,234,567".
                        textBoxCol.FormatString = "{0:#,##0}";
                        col = textBoxCol;
                        ((GridViewDecimalColumn)col).DecimalPlaces = 0;
                        ((GridViewDecimalColumn)col).ThousandsSeparator = true;
                    }
                    if (col == null && (prop.PropertyType == typeof(decimal) || prop.PropertyType == typeof(decimal)))
                    {
                        GridViewDecimalColumn textBoxCol = new GridViewDecimalColumn();
                        textBoxCol.TextAlignment = ContentAlignment.MiddleRight;
                        textBoxCol.FormatInfo = GridViewEx.CultureInfo;
                        // Shows up to five decimals without trailing zeros, so 1234.5 displays as
                        // "1,234.5". DecimalPlaces 6 sets the editor's precision.
                        textBoxCol.FormatString = "{0:#,##0.#####}";
                        col = textBoxCol;
                        ((GridViewDecimalColumn)col).DecimalPlaces = 6;
                        ((GridViewDecimalColumn)col).ThousandsSeparator = true;
                    }
                    if (col == null && prop.PropertyType == typeof(double))
                    {
                        GridViewDecimalColumn textBoxCol = new GridViewDecimalColumn();
                        textBoxCol.TextAlignment = ContentAlignment.MiddleRight;
                        textBoxCol.FormatInfo = GridViewEx.CultureInfo;
                        // Doubles display up to four decimals, for example 0.12345 as "0.1235".
                        textBoxCol.FormatString = "{0:#,##0.####}";
                        col = textBoxCol;
                        ((GridViewDecimalColumn)col).DecimalPlaces = 6;
                        ((GridViewDecimalColumn)col).ThousandsSeparator = true;
                    }
                    if (col == null)
                    {
                        GridViewTextBoxColumn textBoxCol = new GridViewTextBoxColumn();
                        textBoxCol.TextAlignment = ContentAlignment.MiddleLeft;
                        textBoxCol.WrapText = true;
                        col = textBoxCol;
                    }

                    col.FieldName = prop.Name;
                    col.MinWidth = 40;
                    // A column added earlier under this property name takes part in the new
                    // column. With the same type, the earlier column and the new one are passed to
                    // ExtensionReflection.PropertiesCopy.
                    if (columns.ContainsKey(prop.Name))
                    {
                        if (col.GetType() == columns[prop.Name].GetType())
                        {
                            ExtensionReflection.PropertiesCopy(columns[prop.Name], col, true);
                        }
                        else
                        {
                            // With a different type, an earlier column that is not a plain text
                            // box replaces the generated one, so a type chosen through the typed
                            // AddColumn wins. Its header, read-only state and visibility are then
                            // kept, and its format only when one was set.
                            if (columns.ContainsKey(prop.Name) && columns[prop.Name].GetType() != typeof(GridViewTextBoxColumn))
                                col = columns[prop.Name];
                            col.HeaderText = columns[prop.Name].HeaderText;
                            col.ReadOnly = columns[prop.Name].ReadOnly;
                            col.IsVisible = columns[prop.Name].IsVisible;
                            if (!string.IsNullOrEmpty(columns[prop.Name].FormatString))
                                col.FormatString = columns[prop.Name].FormatString;
                        }
                    }
                    else
                    {
                        // A property with no earlier column is read-only. It is hidden whenever
                        // any columns existed before, so once columns are declared, extra
                        // properties stay out of view. On a first binding with no columns, all are
                        // shown.
                        col.HeaderText = info.ToTitleCase(prop.Name.Replace('_', ' ').ToLower());
                        col.ReadOnly = true;
                        if (columns.Count > 0)
                            col.IsVisible = false;
                    }
                    this.Columns.Add(col);
                }

                // Earlier columns with no matching property are added back, unbound. Every earlier
                // column is then moved to the leading positions, in the order the dictionary
                // enumerates them.
                int index = 0;
                foreach (string columnName in columns.Keys)
                {
                    if (!Columns.Contains(columnName)) Columns.Add(columns[columnName]);
                    Columns.Move(Columns[columnName].Index, index++);
                }
                columns.Clear();

                // Later bindings skip the rebuild until reset is passed or AddColumn clears the
                // flag.
                IsSetColumn = true;
            }

            this.SuspendLayout();
            // Assigning the source raises DataBindingComplete, which fits the column widths.
            this.DataSource = dataBoundItems;
            this.ResumeLayout();
        }

        /// <summary>
        /// Makes the first row whose cell in column name has text equal to value the current row,
        /// and returns it, or null. With no rows GetRows returns null, FirstOrDefault throws, and
        /// the catch returns null.
        /// </summary>
        public GridViewRowInfo SetCurrentRow(string name, string value)
        {
            try
            {
                GridViewRowInfo row = GetRows(name, value).FirstOrDefault();
                if (row != null) this.CurrentRow = row;
                return row;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Matches on the cell value's ToString with exact string equality. For example, an int 5
        /// matches "5", but a decimal 5.0 prints "5.0" and does not. A null value matches only a
        /// null argument. An empty grid or an unknown column gives null rather than an empty array.
        /// </summary>
        public GridViewRowInfo[] GetRows(string name, string value)
        {
            try
            {
                if (this.Rows.Count < 1) return null;
                return this.Rows
                    .Where(item => item.Cells[name].Value?.ToString() == value)
                    .ToArray();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a condition that colors the whole row's text. The formatting object is named after
        /// the column, and the call is skipped when an object with that name and the same
        /// expression exists, so repeated calls do not stack. A different condition adds another
        /// object.
        /// </summary>
        public void SetRowForeColor(string columnName, string condition, Color color)
        {
            if (!Columns.Contains(columnName)) return;

            string name = $"{columnName}";
            foreach (var item in Columns[columnName].ConditionalFormattingObjectList)
            {
                if (item.Name == name)
                {
                    if (item.GetType() == typeof(ExpressionFormattingObject))
                    {
                        ExpressionFormattingObject exp = item as ExpressionFormattingObject;
                        if (exp.Expression == condition)
                            return;
                    }
                }
            }

            ExpressionFormattingObject obj;
            obj = new ExpressionFormattingObject(name, condition, true);
            {
                obj.RowForeColor = color;
                Columns[columnName].ConditionalFormattingObjectList.Add(obj);
            }
        }

        /// <summary>
        /// Same duplicate check as SetRowForeColor. Because all three setters use the column name
        /// as the object name, a call with a column and condition already used by any of them adds
        /// nothing.
        /// </summary>
        public void SetCellForeColor(string columnName, string condition, Color color)
        {
            if (!Columns.Contains(columnName)) return;

            string name = $"{columnName}";
            foreach (var item in Columns[columnName].ConditionalFormattingObjectList)
            {
                if (item.Name == name)
                {
                    if (item.GetType() == typeof(ExpressionFormattingObject))
                    {
                        ExpressionFormattingObject exp = item as ExpressionFormattingObject;
                        if (exp.Expression == condition)
                            return;
                    }
                }
            }

            ExpressionFormattingObject obj;
            obj = new ExpressionFormattingObject(name, condition, true);
            {
                obj.CellForeColor = color;
                Columns[columnName].ConditionalFormattingObjectList.Add(obj);
            }
        }

        /// <summary>
        /// Colors the row background when the condition holds, with the same name-and-expression
        /// duplicate check as the other setters.
        /// </summary>
        public void SetRowBackColor(string columnName, string condition, Color color)
        {
            if (!Columns.Contains(columnName)) return;

            string name = $"{columnName}";
            foreach (var item in Columns[columnName].ConditionalFormattingObjectList)
            {
                if (item.Name == name)
                {
                    if (item.GetType() == typeof(ExpressionFormattingObject))
                    {
                        ExpressionFormattingObject exp = item as ExpressionFormattingObject;
                        if (exp.Expression == condition)
                            return;
                    }
                }
            }

            ExpressionFormattingObject obj;
            obj = new ExpressionFormattingObject(name, condition, true);
            {
                obj.RowBackColor = color;
                Columns[columnName].ConditionalFormattingObjectList.Add(obj);
            }
        }

        #region ContextMenu

        /// <summary>
        /// Handlers attached to top-level items receive the clicked menu item as sender, followed
        /// by the args given when the item was added.
        /// </summary>
        public delegate void ContextMenuHandler(object sender, params object[] args);

        /// <summary>
        /// Blank text adds only a separator and returns null. Otherwise an optional separator goes
        /// before the item, which is named after its text, so RemoveContextMenu and lookups by name
        /// can find it.
        /// </summary>
        public RadMenuItem AddContextMenu(string text, ContextMenuHandler method = null, bool separator = false, object[] args = null)
        {
            if (ContextMenu == null) ContextMenu = new RadContextMenu();

            if (string.IsNullOrWhiteSpace(text))
            {
                ContextMenu.Items.Add(new RadMenuSeparatorItem());
                return null;
            }

            if (separator) ContextMenu.Items.Add(new RadMenuSeparatorItem());
            RadMenuItem item = new RadMenuItem(text);
            {
                item.Name = text;
                // The lambda captures item and args, so every click passes the same array given
                // here.
                if (method != null) item.Click += (object sender, EventArgs arg) => { method(item, args); };
            }
            ContextMenu.Items.Add(item);
            return item;
        }

        /// <summary>
        /// The item goes at index, clamped to the item count. The optional separator, and the
        /// separator added for blank text, are appended at the end of the list instead.
        /// </summary>
        public RadMenuItem InsertContextMenu(int index, string text, ContextMenuHandler method = null, bool separator = false, object[] args = null)
        {
            if (ContextMenu == null) ContextMenu = new RadContextMenu();

            if (string.IsNullOrWhiteSpace(text))
            {
                ContextMenu.Items.Add(new RadMenuSeparatorItem());
                return null;
            }

            if (separator) ContextMenu.Items.Add(new RadMenuSeparatorItem());
            RadMenuItem item = new RadMenuItem(text);
            {
                item.Name = text;
                if (method != null) item.Click += (object sender, EventArgs arg) => { method(item, args); };
            }
            if (index > ContextMenu.Items.Count) index = ContextMenu.Items.Count;
            ContextMenu.Items.Insert(index, item);
            return item;
        }

        /// <summary>
        /// Makes the new item toggle its check mark on click. Text must not be blank, because the
        /// base overload returns null then.
        /// </summary>
        public RadMenuItem AddContextMenu(string text, bool isChecked, ContextMenuHandler method = null, bool separator = false, object[] args = null)
        {
            RadMenuItem obj = AddContextMenu(text, method, separator, args);
            obj.CheckOnClick = true;
            obj.IsChecked = isChecked;
            return obj;
        }

        /// <summary>
        /// Adds a submenu item under parent. Its click calls method(args), so the handler receives
        /// the args array as its sender and an empty args array.
        /// </summary>
        public RadMenuItem AddContextMenu(RadMenuItem parent, string text, ContextMenuHandler method = null, bool separator = false, object[] args = null)
        {
            if (separator) parent.Items.Add(new RadMenuSeparatorItem());
            RadMenuItem item = new RadMenuItem(text);
            {
                item.Name = text;
                if (method != null) item.Click += (object sender, EventArgs arg) => { method(args); };
            }
            parent.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Blank text inserts a separator at index. The separator flag appends at the end of
        /// parent's items, not at index.
        /// </summary>
        public RadMenuItem InsertContextMenu(RadMenuItem parent, int index, string text, ContextMenuHandler method = null, bool separator = false, object[] args = null)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                parent.Items.Insert(index, new RadMenuSeparatorItem());
                return null;
            }
            if (separator) parent.Items.Add(new RadMenuSeparatorItem());
            RadMenuItem item = new RadMenuItem(text);
            {
                item.Name = text;
                if (method != null) item.Click += (object sender, EventArgs arg) => { method(args); };
            }
            parent.Items.Insert(index, item);
            return item;
        }

        /// <summary>
        /// Removes the first top-level item whose Text matches. Returning right after Remove stops
        /// the loop before the changed collection is enumerated again. Submenu items are not
        /// searched.
        /// </summary>
        public bool RemoveContextMenu(string text)
        {
            foreach (RadItem item in ContextMenu.Items)
            {
                if (item.Text == text)
                {
                    this.ContextMenu.Items.Remove(item);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Raised before the save dialog opens. Subscribers may cancel the export, or set the
        /// initial folder, the file name and whether Explorer opens afterwards.
        /// </summary>
        public event ExportExcelClickHandler ExportExcelClick;
        public delegate void ExportExcelClickHandler(object sender, ExportExcelClickArgument arg);
        private void ExportExcelDialog(object sender, params object[] args)
        {
            var eventArg = new ExportExcelClickArgument();

            if (ExportExcelClick != null) ExportExcelClick(this, eventArg);
            if (eventArg.Cancel) return;

            var saveDialog = new SaveFileDialog();
            saveDialog.InitialDirectory = eventArg.InitialDirectory ?? "";
            // The first filter entry matches DefaultExt, so the chosen path ends in .xlsx unless
            // the user picks the second entry.
            saveDialog.Filter = "Excel File|*.xlsx|All Childs|*.*";
            saveDialog.DefaultExt = "xlsx";
            saveDialog.FileName = eventArg.FileName ?? "";

            if (DialogResult.OK == saveDialog.ShowDialog())
            {
                ExportExcel(saveDialog.FileName);

                if (eventArg.FolderOpen)
                {
                    // The /select switch opens the containing folder with the new file
                    // highlighted.
                    string arg = "/select," + saveDialog.FileName;
                    Process.Start("explorer.exe", arg);
                }
            }
        }

        /// <summary>
        /// Writes the grid as shown to an .xlsx file, leaving out hidden columns and rows and
        /// freezing the header row. Failures are logged and then rethrown to the caller.
        /// </summary>
        public void ExportExcel(string fileName)
        {
            try
            {
                var export = new GridViewSpreadStreamExport(this);
                {
                    export.HiddenColumnOption = HiddenOption.DoNotExport;
                    export.HiddenRowOption = HiddenOption.DoNotExport;
                    export.FreezeHeaderRow = true;

                    export.RunExport(fileName, new SpreadStreamExportRenderer());
                }
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Finds or creates the submenu named COLUMNS_VISIBLE and adds one checkable item per
        /// column, checked when the column is visible. The label comes from a string Tag or else
        /// the column Name, with underscores as spaces, in title case. Each call appends a fresh
        /// set of items without removing earlier ones.
        /// </summary>
        public RadMenuItem AddContextMenuColumnVisible()
        {
            TextInfo info = CultureInfo.TextInfo;
            RadMenuItem itemColMenu = this.ContextMenu.Items["COLUMNS_VISIBLE"] as RadMenuItem;
            if (itemColMenu == null)
            {
                itemColMenu = new RadMenuItem("Columns Visible");
                itemColMenu.Name = "COLUMNS_VISIBLE";
                this.ContextMenu.Items.Add(itemColMenu);
            }
            foreach (GridViewDataColumn col in this.Columns)
            {
                string text = info.ToTitleCase(col.Name.Replace('_', ' ').ToLower());
                if (col.Tag != null && col.Tag.GetType() == typeof(string)) text = info.ToTitleCase(((string)col.Tag).Replace('_', ' ').ToLower());
                RadMenuItem item = new RadMenuItem(text);
                {
                    item.CheckOnClick = true;
                    item.IsChecked = false;
                    // The Tag holds the column name so ColumnVisible_Click and
                    // SetValueColumnVisible can find the column again.
                    item.Tag = col.Name;
                    item.Click += ColumnVisible_Click;
                    if (col.IsVisible) item.IsChecked = true;
                }
                itemColMenu.Items.Add(item);
            }
            return itemColMenu;
        }

        /// <summary>
        /// Syncs the submenu's check marks with the current column visibility. It skips items
        /// without a string Tag or whose column no longer exists, and returns null when the submenu
        /// was never added.
        /// </summary>
        public RadMenuItem SetValueColumnVisible()
        {
            RadMenuItem itemColMenu = this.ContextMenu.Items["COLUMNS_VISIBLE"] as RadMenuItem;
            if (itemColMenu == null) return null;
            foreach (RadMenuItem item in itemColMenu.Items)
            {
                if (item.Tag == null || item.Tag.GetType() != typeof(string)) { continue; }
                string name = item.Tag.ToString();
                if (!this.Columns.Contains(name)) { continue; }
                GridViewDataColumn col = this.Columns[name];
                item.IsChecked = col.IsVisible;
            }
            return itemColMenu;
        }

        /// <summary>
        /// Sets the column's visibility to the item's check state as it stands when Click is
        /// raised.
        /// </summary>
        private void ColumnVisible_Click(object sender, EventArgs e)
        {
            RadMenuItem item = (RadMenuItem)sender;
            string columnName = item.Tag as string;
            GridViewDataColumn col = this.Columns[columnName];
            col.IsVisible = item.IsChecked;
        }

        private void ColumnVisible(params object[] args)
        {
        }

        #endregion ContextMenu

        #region Grouping

        /// <summary>
        /// Builds a key for a row at a grouping level, with one slot per group name in that level's
        /// descriptor, so several criteria can form one level. Slots whose PropertyIndex is
        /// negative stay null.
        /// </summary>
        private object PerformGrouping(GridViewRowInfo row, int level)
        {
            GroupDescriptor descriptor = this.GroupDescriptors[level];

            // Create a group key which lets us control the way groups are formed.
            object[] key = new object[descriptor.GroupNames.Count];

            // For every grouping name in this level, determine what the
            // value in the group will be - this way we can group by several distinct criteria.
            for (int i = 0; i < descriptor.GroupNames.Count; i++)
            {
                SortDescriptor memberDescriptor = descriptor.GroupNames[i];
                int propertyIndex = memberDescriptor.PropertyIndex;
                if (propertyIndex < 0)
                {
                    continue;
                }

                key[i] = GetGroupKey(row, memberDescriptor);
            }

            return key;
        }

        /// <summary>
        /// Null and DBNull become null. For date columns the value is turned into text built from
        /// DateTimeGroupKey, so rows sharing that text group together. Other values are returned
        /// unchanged. Being virtual, it can be overridden to change keys.
        /// </summary>
        public virtual object GetGroupKey(GridViewRowInfo row, SortDescriptor descriptor)
        {
            int propertyIndex = descriptor.PropertyIndex;
            object value = row.Cells[propertyIndex].Value;
            GridViewDateTimeColumn col = row.Cells[propertyIndex].ColumnInfo as GridViewDateTimeColumn;
            if (value == null || value == DBNull.Value)
            {
                value = null;
            }
            else if (col != null)
            {
                DateTime dtValue = (DateTime)value;
                StringBuilder sbKey = new StringBuilder();
                if (DateTimeGroupKey != eDateTimeGroupKey.None)
                {
                    // Flag combinations build the format: Year+Month+Day gives "yyyy-MM-dd",
                    // adding Hour and Minute gives "yyyy-MM-dd HH:mm", and Hour alone gives "HH".
                    if ((DateTimeGroupKey & eDateTimeGroupKey.Year) > 0) sbKey.Append("yyyy");
                    if ((DateTimeGroupKey & eDateTimeGroupKey.Month) > 0) if ((DateTimeGroupKey & eDateTimeGroupKey.Year) > 0) sbKey.Append("-MM"); else sbKey.Append("-MM");
                    if ((DateTimeGroupKey & eDateTimeGroupKey.Day) > 0) if ((DateTimeGroupKey & eDateTimeGroupKey.Month) > 0) sbKey.Append("-dd"); else sbKey.Append("dd");
                    if ((DateTimeGroupKey & eDateTimeGroupKey.Hour) > 0) if (sbKey.Length > 0) sbKey.Append(" HH"); else sbKey.Append("HH");
                    if ((DateTimeGroupKey & eDateTimeGroupKey.Minute) > 0) if ((DateTimeGroupKey & eDateTimeGroupKey.Hour) > 0) sbKey.Append(":mm"); else sbKey.Append("mm");
                    if ((DateTimeGroupKey & eDateTimeGroupKey.Second) > 0) if ((DateTimeGroupKey & eDateTimeGroupKey.Minute) > 0) sbKey.Append(":ss"); else sbKey.Append("ss");
                }
                // With None the format is empty, so ToString falls back to the general format and
                // each full value forms its own group.
                value = ((DateTime)value).ToString(sbKey.ToString());
            }

            return value;
        }

        #endregion Grouping

        /// <summary>
        /// Returns the index of the first data row currently drawn on screen, skipping header,
        /// filter and group rows. Returns -1 when none is shown or on error.
        /// </summary>
        public int GetVisualRows_FirstDataRowIndex()
        {
            int result = -1;
            try
            {
                foreach (GridRowElement row in this.TableElement.VisualRows)
                {
                    if (row.RowInfo is GridViewDataRowInfo)
                    {
                        result = row.RowInfo.Index;
                        break;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
                return result;
            }
        }

        /// <summary>
        /// Copies the current cell's displayed text, or an empty string when there is no current
        /// cell. Clipboard errors are ignored.
        /// </summary>
        private void Clipboard_CurrentCellValue(object sender, params object[] args)
        {
            try
            {
                System.Windows.Forms.Clipboard.SetText(this.CurrentCell?.Text ?? "");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the selected rows, or when none are selected the distinct rows of the selected
        /// cells, as tab-separated values of visible columns, one line per row. Any error is
        /// ignored and nothing is copied.
        /// </summary>
        private void Clipboard_CurrentRowValue(object sender, params object[] args)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Rows of selected cells come in the order the cells were selected, and Distinct
                // keeps a row once even when several of its cells are selected.
                foreach (GridViewRowInfo row in (this.SelectedRows.Count > 0 ? this.SelectedRows.AsEnumerable() : this.SelectedCells.Select(c => c.RowInfo).Distinct()))
                {
                    StringBuilder rowData = new StringBuilder();
                    foreach (GridViewCellInfo cell in row.Cells)
                    {
                        if (cell.ColumnInfo.IsVisible == false)
                        {
                            continue;
                        }
                        if (rowData.Length > 0)
                            rowData.Append("\t");
                        rowData.AppendFormat($"{cell?.Value}");
                    }
                    sb.AppendLine(rowData.ToString());
                }
                Clipboard.SetText(sb.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Adapts the menu handler signature to the grid's own parameterless ShowColumnChooser.
        /// </summary>
        private void ShowColumnChooser(object sender, params object[] args)
        {
            this.ShowColumnChooser();
        }
    }
}
