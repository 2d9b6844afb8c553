// Stand-in for the control library's grid spreadsheet export (Telerik.WinControls.UI.Export and
// Telerik.WinControls.Export): writes the grid's view to a real .xlsx with MiniExcel.
using System;
using System.Collections.Generic;
using System.Linq;
using MiniExcelLibs;
using MiniExcelLibs.OpenXml;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI;

namespace Telerik.WinControls.Export
{
    public partial interface ISpreadStreamExportRenderer { }

    public partial class SpreadStreamExportRenderer : ISpreadStreamExportRenderer { }
}

namespace Telerik.WinControls.UI.Export
{
    public enum HiddenOption { DoNotExport, ExportAsHidden, ExportAlways }

    public partial class GridViewSpreadStreamExport
    {
        private readonly RadGridView grid;

        public GridViewSpreadStreamExport(RadGridView grid) { this.grid = grid; }

        public HiddenOption HiddenColumnOption { get; set; } = HiddenOption.ExportAlways;
        public HiddenOption HiddenRowOption { get; set; } = HiddenOption.ExportAlways;
        public bool FreezeHeaderRow { get; set; }
        public string SheetName { get; set; } = "Sheet1";

        /// <summary>One sheet: a header row of column headers, then the data rows in view order with their values
        /// (combo columns give their display text).</summary>
        public void RunExport(string fileName, ISpreadStreamExportRenderer renderer)
        {
            // The renderer argument is never used: this stub writes the file with MiniExcel,
            // whereas the library writes through the renderer. ExportAsHidden is handled like
            // ExportAlways, so hidden columns come out as ordinary visible columns rather than
            // hidden ones.
            List<GridViewDataColumn> columns = grid.Columns.Where(c => c.IsVisible || HiddenColumnOption != HiddenOption.DoNotExport).ToList();
            List<string> headers = new List<string>();
            foreach (GridViewDataColumn c in columns)
            {
                string header = string.IsNullOrEmpty(c.HeaderText) ? c.Name : c.HeaderText;
                while (headers.Contains(header)) header += "_";
                headers.Add(header);
            }
            IEnumerable<GridViewRowInfo> rows = HiddenRowOption == HiddenOption.DoNotExport ? grid.Rows.Where(r => r.IsVisible) : grid.Rows;
            if (grid.ChildRows.Count > 0 || grid.Rows.Count == 0) rows = Flatten(grid.ChildRows).Concat(HiddenRowOption == HiddenOption.DoNotExport ? new GridViewRowInfo[0] : grid.Rows.Where(r => !r.IsVisible));
            List<Dictionary<string, object>> sheet = rows.Select(row =>
            {
                Dictionary<string, object> line = new Dictionary<string, object>();
                for (int i = 0; i < columns.Count; i++)
                {
                    object value = row.Cells[columns[i].Name].Value;
                    line[headers[i]] = columns[i] is GridViewComboBoxColumn combo ? combo.FormatValue(value) : value is Enum ? value.ToString() : value;
                }
                return line;
            }).ToList();
            if (sheet.Count == 0) sheet.Add(headers.ToDictionary(h => h, h => (object)null));
            OpenXmlConfiguration configuration = new OpenXmlConfiguration { FreezeRowCount = FreezeHeaderRow ? 1 : 0, FreezeColumnCount = 0 };
            MiniExcel.SaveAs(fileName, sheet, true, SheetName, ExcelType.XLSX, configuration, true);
        }

        private static IEnumerable<GridViewRowInfo> Flatten(IEnumerable<GridViewRowInfo> rows) =>
            rows.SelectMany(r => r is GridViewGroupRowInfo ? Flatten(r.ChildRows) : new[] { r });
    }
}
