// Stand-in for the grid's template (control library, Telerik.WinControls.UI): columns, bound rows,
// sorting, grouping and the formatted view built from them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public partial class GridViewTemplate
    {
        /// <summary>
        /// This constructor is internal and takes the owning grid, while the library's
        /// GridViewTemplate is made through a public parameterless constructor, as is done for
        /// child templates.
        /// </summary>
        internal GridViewTemplate(RadGridView owner)
        {
            Owner = owner;
            Columns = new GridViewColumnCollection(this);
        }

        public RadGridView Owner { get; }
        public GridViewColumnCollection Columns { get; }
        public GridViewRowCollection Rows { get; } = new GridViewRowCollection();
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public GroupDescriptorCollection GroupDescriptors { get; } = new GroupDescriptorCollection();
        public GroupPredicate<GridViewRowInfo> GroupPredicate { get; set; }
        public bool AutoGenerateColumns { get; set; } = true;

        /// <summary>The rows as the view shows them: sorted, and under their group rows when grouped.</summary>
        public List<GridViewRowInfo> ChildRows { get; } = new List<GridViewRowInfo>();

        /// <summary>Makes one data row per item of the source (a list, a DataTable or DataView).</summary>
        internal void Bind(object dataSource)
        {
            Listen(dataSource);
            IEnumerable items = dataSource is DataTable table ? table.DefaultView : dataSource as IEnumerable;
            List<object> list = items?.Cast<object>().ToList() ?? new List<object>();
            // The fields come from the source's schema (a DataTable's columns, a list's item type), so an empty source has its columns too; a field marked not browsable gets none.
            if (AutoGenerateColumns && dataSource != null)
                foreach (PropertyDescriptor p in list.Count > 0 ? TypeDescriptor.GetProperties(list[0]) : System.Windows.Forms.ListBindingHelper.GetListItemProperties(dataSource))
                    if (p.IsBrowsable && !Columns.Any(c => c.FieldName == p.Name || c.Name == p.Name))
                        Columns.Add(new GridViewTextBoxColumn { FieldName = p.Name, HeaderText = p.DisplayName, DataType = p.PropertyType });
            bool hierarchy = Owner != null && Owner.Relations.Any(r => r.ParentTemplate == this);
            Rows.Reset(list.Select(i => hierarchy ? new GridViewHierarchyRowInfo(this, i) : (GridViewRowInfo)new GridViewDataRowInfo(this, i)));
            Owner?.ForgetCurrentRowIfGone();
        }

        private IBindingList boundList;
        private object boundSource;
        private bool bindPending;

        /// <summary>Follows the source's own changes (rows added, removed, the list cleared or reset; an item's changed values redraw the view); a grid in an update bracket rebinds when it ends.</summary>
        private void Listen(object dataSource)
        {
            boundSource = dataSource;
            bindPending = false;
            IBindingList list = (dataSource is IListSource source ? source.GetList() : dataSource) as IBindingList;
            if (list == boundList) return;
            if (boundList != null) boundList.ListChanged -= OnSourceListChanged;
            boundList = list;
            if (list != null) list.ListChanged += OnSourceListChanged;
        }

        private void OnSourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) Owner?.BeginInvokeRefresh();
            if (e.ListChangedType != ListChangedType.ItemAdded && e.ListChangedType != ListChangedType.ItemDeleted && e.ListChangedType != ListChangedType.Reset) return;
            if (Owner != null && Owner.IsUpdating) { bindPending = true; return; }
            Bind(boundSource);
            Owner?.RefreshView();
        }

        /// <summary>Rebinds when the source changed during an update bracket.</summary>
        internal void BindIfPending()
        {
            if (bindPending) Bind(boundSource);
        }

        internal object CellValue(GridViewRowInfo row, string propertyName)
        {
            int index = Columns.IndexOf(propertyName);
            return index < 0 ? null : row.Cells[index].Value;
        }

        /// <summary>Sorts the data rows, then groups them level by level with the group predicate (or the plain values).</summary>
        internal void BuildChildRows(Action<GridViewGroupRowInfo> groupCreated)
        {
            IEnumerable<GridViewRowInfo> rows = Rows.Where(r => r.IsVisible);
            IOrderedEnumerable<GridViewRowInfo> ordered = null;
            foreach (SortDescriptor sort in SortDescriptors)
            {
                Func<GridViewRowInfo, object> key = r => CellValue(r, sort.PropertyName);
                bool desc = sort.Direction == ListSortDirection.Descending;
                ordered = ordered == null ? (desc ? rows.OrderByDescending(key, Comparer<object>.Default) : rows.OrderBy(key, Comparer<object>.Default))
                    : (desc ? ordered.ThenByDescending(key, Comparer<object>.Default) : ordered.ThenBy(key, Comparer<object>.Default));
            }
            List<GridViewRowInfo> sorted = (ordered ?? rows).ToList();
            foreach (GroupDescriptor group in GroupDescriptors)
                foreach (SortDescriptor name in group.GroupNames) name.PropertyIndex = Columns.IndexOf(name.PropertyName);
            ChildRows.Clear();
            ChildRows.AddRange(Group(sorted, 0, groupCreated));
        }

        private List<GridViewRowInfo> Group(List<GridViewRowInfo> rows, int level, Action<GridViewGroupRowInfo> groupCreated)
        {
            if (level >= GroupDescriptors.Count) return rows;
            GroupDescriptor descriptor = GroupDescriptors[level];
            Func<GridViewRowInfo, object> key = r => GroupPredicate != null ? GroupPredicate(r, level)
                : descriptor.GroupNames.Select(n => CellValue(r, n.PropertyName)).ToArray();
            bool desc = descriptor.GroupNames.FirstOrDefault()?.Direction == ListSortDirection.Descending;
            var groups = rows.GroupBy(r => KeyText(key(r))).Select(g => (Key: key(g.First()), Text: g.Key, Rows: g.ToList()));
            groups = desc ? groups.OrderByDescending(g => g.Text, StringComparer.Ordinal) : groups.OrderBy(g => g.Text, StringComparer.Ordinal);
            List<GridViewRowInfo> result = new List<GridViewRowInfo>();
            int index = 0;
            foreach (var g in groups)
            {
                GridViewGroupRowInfo groupRow = new GridViewGroupRowInfo(this, new DataGroup(g.Key, level, g.Rows), index++) { HeaderText = g.Text };
                foreach (GridViewRowInfo child in g.Rows) child.Parent = groupRow;
                groupRow.Group.GroupRow = groupRow;
                groupRow.ChildRows.AddRange(Group(g.Rows, level + 1, groupCreated));
                groupRow.Group.Groups.AddRange(groupRow.ChildRows.OfType<GridViewGroupRowInfo>().Select(c => c.Group));
                foreach (GridViewSummaryRowItem item in SummaryRowsTop)
                    groupRow.TopSummaryRows.Add(new GridViewSummaryRowInfo(this) { Item = item, SummedRows = g.Rows });
                groupCreated(groupRow);
                result.Add(groupRow);
            }
            return result;
        }

        internal static string KeyText(object key) =>
            key is object[] parts ? string.Join(", ", parts.Where(p => p != null).Select(p => Convert.ToString(p))) : Convert.ToString(key);
    }
}
