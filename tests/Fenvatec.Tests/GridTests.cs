/*
 * Exercises GridViewEx on a live form. Each test builds a shown form with a docked grid, gives
 * GRADE a combo list mapping 1 to A and 2 to B, and binds the three Lot rows. It then inspects
 * columns, visual rows and cells. The helpers find visual rows by LOT_ID and cells by column name,
 * so they only see rows and columns that are currently laid out. The tests cover formatting,
 * conditional colors, column groups, Excel export read back with MiniExcel, the context menu,
 * read-only key columns and date grouping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FENVATEC.CONTROL;
using FENVATEC.DATA;
using MiniExcelLibs;
using Telerik.WinControls.UI;
using Xunit;
using static FENVATEC.DATA.CustomerAttributes;

namespace Fenvatec.Tests
{
    public class GridTests
    {
        /// <summary>
        /// The bound row type. The tests expect START_TIME to become a date column and GRADE a
        /// combo column, and the read-only test relies on the PrimaryKey mark on LOT_ID.
        /// </summary>
        public class Lot : DataTableBase
        {
            [PrimaryKey(true)] public string LOT_ID { get; set; }
            public int QTY { get; set; }
            public decimal PRICE { get; set; }
            public DateTime START_TIME { get; set; }
            public string STATUS { get; set; }
            public int GRADE { get; set; }
        }

        /// <summary>
        /// L1 and L2 start on 2 January, at 8:00 and 17:30, and L3 on 3 January. Only L1 has QTY
        /// over 100, and only L2 has STATUS NG.
        /// </summary>
        private static Lot[] Lots() => new[]
        {
            new Lot { LOT_ID = "L1", QTY = 1234, PRICE = 1.5m, START_TIME = new DateTime(2024, 1, 2, 8, 0, 0), STATUS = "OK", GRADE = 1 },
            new Lot { LOT_ID = "L2", QTY = 7, PRICE = 2m, START_TIME = new DateTime(2024, 1, 2, 17, 30, 0), STATUS = "NG", GRADE = 2 },
            new Lot { LOT_ID = "L3", QTY = 50, PRICE = 3m, START_TIME = new DateTime(2024, 1, 3, 9, 0, 0), STATUS = "OK", GRADE = 1 },
        };

        private static void OnForm(Action<GridViewEx> body)
        {
            // The form is shown so the grid lays out the visual rows that RowOf and Text read;
            // disposing the form at the end of the using block also disposes the grid.
            using (Form form = new Form { Width = 700, Height = 300 })
            {
                GridViewEx grid = new GridViewEx { Dock = DockStyle.Fill };
                // Registered before AutoBinding, and GRADE is then expected to bind as a combo
                // column whose cells show A or B instead of 1 or 2.
                grid.ComboBoxCollection["GRADE"] = new List<ComboBoxItem> { new ComboBoxItem("A", 1), new ComboBoxItem("B", 2) };
                form.Controls.Add(grid);
                form.Show();
                grid.AutoBinding(Lots());
                body(grid);
            }
        }

        /// <summary>
        /// Returns the visual row whose bound Lot has the given id; First throws if that row is not
        /// laid out.
        /// </summary>
        private static GridRowElement RowOf(GridViewEx grid, string lot) =>
            grid.TableElement.VisualRows.First(r => (r.RowInfo.DataBoundItem as Lot)?.LOT_ID == lot);

        private static string Text(GridRowElement row, string column) =>
            row.VisualCells.First(c => c.ColumnInfo?.Name == column).Text;

        [Fact]
        public void Job6_BindFormatGroupColumnsAndExport()
        {
            OnForm(grid =>
            {
                Assert.IsType<GridViewDateTimeColumn>(grid.Columns["START_TIME"]);
                Assert.IsType<GridViewComboBoxColumn>(grid.Columns["GRADE"]);
                Assert.Equal("Lot Id", grid.Columns["LOT_ID"].HeaderText);
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("B", Text(RowOf(grid, "L2"), "GRADE"));
                // QTY is shown with thousands grouping in the grid's culture; with a comma
                // separator, 1234 shows as 1,234.
                Assert.Equal(1234.ToString("#,##0", GridViewEx.CultureInfo), Text(RowOf(grid, "L1"), "QTY"));
                // The row header shows the row's 1-based position, so L2, the second lot, shows 2.
                Assert.Equal("2", RowOf(grid, "L2").VisualCells.OfType<GridRowHeaderCellElement>().Single().Text);

                // The row rule must color every data cell of L2, while the cell rule colors only
                // the QTY cell of L1; L1's first cell is checked to show that the row color did
                // not spread to it.
                grid.SetRowBackColor("STATUS", "STATUS = 'NG'", Color.Red);
                grid.SetCellForeColor("QTY", "QTY > 100", Color.Blue);
                Assert.All(RowOf(grid, "L2").VisualCells.OfType<GridDataCellElement>(), c => Assert.Equal(Color.Red, c.BackColor));
                Assert.Equal(Color.Blue, RowOf(grid, "L1").VisualCells.First(c => c.ColumnInfo?.Name == "QTY").ForeColor);
                Assert.NotEqual(Color.Red, RowOf(grid, "L1").VisualCells.OfType<GridDataCellElement>().First().BackColor);

                GridViewColumnGroup group = grid.AddColumnGroup(new List<string> { "LOT_ID", "QTY" }, true, "Lot");
                Assert.Equal(new[] { "LOT_ID", "QTY" }, ((ColumnGroupsViewDefinition)grid.ViewDefinition).ColumnGroups["Lot"].Rows[0].ColumnNames);
                Assert.Same(group, ((ColumnGroupsViewDefinition)grid.ViewDefinition).FindGroupPath("QTY").Single());

                // The hidden PRICE column must be left out of the export. The sheet's headers are
                // the columns' header texts, such as Lot Id, and GRADE exports its display text
                // rather than its value.
                grid.Columns["PRICE"].IsVisible = false;
                string file = Path.Combine(Helpers.TempDir(), "grid.xlsx");
                grid.ExportExcel(file);
                List<IDictionary<string, object>> rows = MiniExcel.Query(file, true).Cast<IDictionary<string, object>>().ToList();
                Assert.Equal(3, rows.Count);
                Assert.False(rows[0].ContainsKey("Price"));
                // rows[1] is L2, the second bound lot, which shows that the export keeps the bound
                // order.
                Assert.Equal("L2", rows[1]["Lot Id"]);
                Assert.Equal(7d, Convert.ToDouble(rows[1]["Qty"]));
                Assert.Equal("B", rows[1]["Grade"]);
            });
        }

        [Fact]
        public void ContextMenu_ColumnsVisibleHidesTheColumn()
        {
            OnForm(grid =>
            {
                grid.AddContextMenuColumnVisible();
                ContextMenuStrip strip = grid.ShowContextMenu(new Point(5, 5));
                // Four built-in items come first, then Columns Visible added by the call above.
                Assert.Equal(new[] { "Column Chooser", "Copy Cell Text", "Copy Row Text", "Export Excel", "Columns Visible" },
                    strip.Items.OfType<ToolStripMenuItem>().Select(i => i.Text));
                // The last item's submenu has one entry per column, named by header text; clicking
                // Qty hides QTY.
                ToolStripMenuItem qty = strip.Items.OfType<ToolStripMenuItem>().Last().DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Qty");
                qty.PerformClick();
                strip.Close();
                Assert.False(grid.Columns["QTY"].IsVisible);
                // Once hidden, the column no longer has a cell in the visual row.
                Assert.DoesNotContain(RowOf(grid, "L1").VisualCells, c => c.ColumnInfo?.Name == "QTY");
            });
        }

        [Fact]
        public void PrimaryKeyColumns_CannotBeEdited()
        {
            OnForm(grid =>
            {
                // Both columns are made editable first, so the only thing that can block editing
                // LOT_ID is its primary key mark.
                grid.Columns["LOT_ID"].ReadOnly = false;
                grid.Columns["STATUS"].ReadOnly = false;
                grid.SetCurrentRow("LOT_ID", "L3");
                grid.CurrentColumn = grid.Columns["LOT_ID"];
                Assert.False(grid.BeginEdit());
                grid.CurrentColumn = grid.Columns["STATUS"];
                Assert.True(grid.BeginEdit());
                // The current row stays on L3 after both edit attempts.
                Assert.Equal("L3", ((Lot)grid.CurrentRow.DataBoundItem).LOT_ID);
            });
        }

        [Fact]
        public void DateGrouping_PutsOneDayInOneGroup()
        {
            OnForm(grid =>
            {
                // Grouping by START_TIME puts a whole day in one group by default. L1 and L2 form
                // a group of 2, L3 a group of 1, and the header shows the date and the count.
                grid.GroupDescriptors.Add("START_TIME", ListSortDirection.Ascending);
                GridViewGroupRowInfo[] groups = grid.ChildRows.OfType<GridViewGroupRowInfo>().ToArray();
                Assert.Equal(new[] { 2, 1 }, groups.Select(g => g.Group.ItemCount));
                Assert.Contains("2024-01-02", groups[0].HeaderText);
                Assert.Contains("Count=2", groups[0].HeaderText);
                // Adding Hour to the key splits L1 (8:00) from L2 (17:30), giving three groups,
                // one per lot; RefreshView regroups with the new key.
                grid.DateTimeGroupKey = GridViewEx.eDateTimeGroupKey.Date | GridViewEx.eDateTimeGroupKey.Hour;
                grid.RefreshView();
                Assert.Equal(3, grid.ChildRows.Count);
            });
        }
    }
}
