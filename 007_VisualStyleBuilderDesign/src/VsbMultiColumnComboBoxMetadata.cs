/*
 * Supplies RadMultiColumnComboBox preview metadata. The preview binds to a four-row, five-column
 * DataTable of sample people and displays the Name column. The combo element is registered by
 * theme-effective type, and its child metadata comes from a recursive walk of that element after
 * the base registrations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbMultiColumnComboBoxMetadata : VsbGenericControlMetadata<RadMultiColumnComboBox>
    {
        public VsbMultiColumnComboBoxMetadata()
            : base("RadMultiColumnComboBox") { }

        /// <summary>
        /// Columns are added by name only, so they are string columns, and Age is stored as text.
        /// Each row array follows the column order Name, Surname, Age, City, Position.
        /// </summary>
        private DataTable CreateMultiColumnComboData()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Surname");
            table.Columns.Add("Age");
            table.Columns.Add("City");
            table.Columns.Add("Position");
            table.Rows.Add(new object[] { "Peter", "Jackson", "34", "London", "Product Manager" });
            table.Rows.Add(new object[] { "Sabine", "Gerster", "25", "Glasgow", "Sales Assistant" });
            table.Rows.Add(new object[] { "Daniel", "Brown", "29", "Berlin", "Senior Software Developer" });
            table.Rows.Add(new object[] { "Faith", "Summer", "29", "Prague", "Quality Assurance" });
            return table;
        }

        protected override RadMultiColumnComboBox CreatePreviewControl()
        {

            RadMultiColumnComboBox combo = new RadMultiColumnComboBox();
            // DataSource is set before DisplayMember, and "Name" must match a column added in
            // CreateMultiColumnComboData.
            combo.DataSource = CreateMultiColumnComboData();
            combo.DisplayMember = "Name";
            combo.Size = new Size(100, 20);
            combo.AutoSize = true;

            return combo;

        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            var button = this.GetStyleBuilderRegistration();
            System.Type elementType = TypedPreviewControl.MultiColumnComboBoxElement.GetThemeEffectiveType();
            button.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementRegistration.ToString(), elementType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadMultiColumnComboBox control)
        {
            base.RegisterChildInfos(control);
            // The combo element's whole subtree is walked, so its drop-down and editor parts get
            // nodes without being listed here.
            AddItemInfoFromElementRecursive(control.MultiColumnComboBoxElement);
        }
    }
}
