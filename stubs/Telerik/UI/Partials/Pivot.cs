// Stand-in for the pivot grid of Telerik.WinControls.UI: row, column, aggregate and filter
// descriptions; after an update (EndUpdate, or a description or data source change outside
// BeginUpdate/EndUpdate) the descriptor areas show one descriptor element per description, the row
// header container one group element per value of the first row description, and the rows
// container a row of cells per row group holding the first aggregate over each column group.
// UpdateCompleted is raised when an update has finished.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using Telerik.Pivot.Core;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public partial class RadPivotGrid : RadControl
    {
        public RadPivotGrid()
        {
            this.PivotGridElement = this.AddPart(new RadPivotGridElement());
        }

        public RadPivotGridElement PivotGridElement { get; }

        public void BeginUpdate() => this.PivotGridElement.BeginUpdate();

        public void EndUpdate() => this.PivotGridElement.EndUpdate();
    }

    public partial class RadPivotGridElement : LightVisualElement
    {
        private object dataSource;
        private int updateCount;

        public RadPivotGridElement()
        {
            this.FilterDescriptorsArea = this.AddPart(new LightVisualElement());
            this.AggregateDescriptorsArea = this.AddPart(new LightVisualElement());
            this.ColumnDescriptorsArea = this.AddPart(new LightVisualElement());
            this.RowDescriptorsArea = this.AddPart(new LightVisualElement());
            this.RowHeaderContainer = this.AddPart(new LightVisualElement());
            this.PivotRowsContainer = this.AddPart(new LightVisualElement());
            this.RowGroupDescriptions = this.CreateCollection<PropertyGroupDescriptionBase>();
            this.ColumnGroupDescriptions = this.CreateCollection<PropertyGroupDescriptionBase>();
            this.AggregateDescriptions = this.CreateCollection<PropertyAggregateDescription>();
            this.FilterDescriptions = this.CreateCollection<PropertyFilterDescription>();
        }

        public event EventHandler UpdateCompleted;

        public ObservableCollection<PropertyGroupDescriptionBase> RowGroupDescriptions { get; }

        public ObservableCollection<PropertyGroupDescriptionBase> ColumnGroupDescriptions { get; }

        public ObservableCollection<PropertyAggregateDescription> AggregateDescriptions { get; }

        public ObservableCollection<PropertyFilterDescription> FilterDescriptions { get; }

        public LightVisualElement FilterDescriptorsArea { get; }

        public LightVisualElement AggregateDescriptorsArea { get; }

        public LightVisualElement ColumnDescriptorsArea { get; }

        public LightVisualElement RowDescriptorsArea { get; }

        /// <summary>One PivotGroupElement per group of the first row description.</summary>
        public LightVisualElement RowHeaderContainer { get; }

        /// <summary>One row element per row group, holding a PivotCellElement per column group.</summary>
        public LightVisualElement PivotRowsContainer { get; }

        public bool ShowFilterArea
        {
            get { return this.FilterDescriptorsArea.Visibility == ElementVisibility.Visible; }
            set { this.FilterDescriptorsArea.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }

        /// <summary>A DataTable or an enumeration of objects whose properties the descriptions name.</summary>
        public object DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.dataSource = value;
                this.UpdateIfNotSuspended();
            }
        }

        public void BeginUpdate()
        {
            this.updateCount++;
        }

        public void EndUpdate()
        {
            this.updateCount = Math.Max(0, this.updateCount - 1);
            this.UpdateIfNotSuspended();
        }

        private ObservableCollection<T> CreateCollection<T>()
        {
            ObservableCollection<T> collection = new ObservableCollection<T>();
            collection.CollectionChanged += (sender, e) => this.UpdateIfNotSuspended();
            return collection;
        }

        private void UpdateIfNotSuspended()
        {
            if (this.updateCount == 0)
            {
                this.Update();
                this.UpdateCompleted?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Update()
        {
            Fill(this.FilterDescriptorsArea, this.FilterDescriptions.Select(d => (RadElement)new PivotFilterDescriptorElement { Text = d.PropertyName }));
            Fill(this.AggregateDescriptorsArea, this.AggregateDescriptions.Select(d => (RadElement)new PivotGroupDescriptorElement { Text = d.AggregateFunction?.Name + " of " + d.PropertyName }));
            Fill(this.ColumnDescriptorsArea, this.ColumnGroupDescriptions.Select(d => (RadElement)new PivotGroupDescriptorElement { Text = d.PropertyName }));
            Fill(this.RowDescriptorsArea, this.RowGroupDescriptions.Select(d => (RadElement)new PivotGroupDescriptorElement { Text = d.PropertyName }));

            List<Func<string, object>> items = this.Items().ToList();
            // Only the first row, column and aggregate description shape the groups and cells in
            // this stub, unlike the library, which nests further row and column descriptions under
            // the first and shows every aggregate.
            PropertyGroupDescriptionBase rowDescription = this.RowGroupDescriptions.FirstOrDefault();
            PropertyGroupDescriptionBase columnDescription = this.ColumnGroupDescriptions.FirstOrDefault();
            PropertyAggregateDescription aggregate = this.AggregateDescriptions.FirstOrDefault();
            List<object> rowKeys = Keys(items, rowDescription);
            List<object> columnKeys = Keys(items, columnDescription);

            Fill(this.RowHeaderContainer, rowKeys.Select(k => (RadElement)new PivotGroupElement { Text = Convert.ToString(k, CultureInfo.CurrentCulture) }));
            List<RadElement> rows = new List<RadElement>();
            foreach (object rowKey in rowKeys)
            {
                LightVisualElement row = new LightVisualElement();
                foreach (object columnKey in columnKeys)
                {
                    IEnumerable<Func<string, object>> matching = items.Where(i => Equals(KeyOf(i, rowDescription), rowKey) && Equals(KeyOf(i, columnDescription), columnKey));
                    row.Children.Add(new PivotCellElement { Text = Aggregate(matching, aggregate) });
                }

                rows.Add(row);
            }

            Fill(this.PivotRowsContainer, rows);
        }

        private static void Fill(RadElement area, IEnumerable<RadElement> children)
        {
            area.Children.Clear();
            foreach (RadElement child in children)
            {
                area.Children.Add(child);
            }
        }

        /// <summary>Each data item as a lookup from property name to value.</summary>
        private IEnumerable<Func<string, object>> Items()
        {
            if (this.dataSource is DataTable table)
            {
                foreach (DataRow row in table.Rows)
                {
                    yield return name => table.Columns.Contains(name) ? row[name] : null;
                }

                yield break;
            }

            if (this.dataSource is IEnumerable enumerable)
            {
                foreach (object item in enumerable)
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                    yield return name => properties[name]?.GetValue(item);
                }
            }
        }

        /// <summary>The item's group key: its value of the description's property, bucketed by the description's step.</summary>
        private static object KeyOf(Func<string, object> item, PropertyGroupDescriptionBase description)
        {
            if (description == null)
            {
                return string.Empty;
            }

            object value = item(description.PropertyName);
            if (description is DoubleGroupDescription numbers && numbers.Step > 0 && value != null && value != DBNull.Value)
            {
                double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return Math.Floor(number / numbers.Step) * numbers.Step;
            }

            if (description is DateTimeGroupDescription dates && value is DateTime date)
            {
                switch (dates.Step)
                {
                    case DateTimeStep.Year: return date.Year;
                    case DateTimeStep.Quarter: return (date.Month - 1) / 3 + 1;
                    case DateTimeStep.Month: return date.Month;
                    case DateTimeStep.Week: return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                    case DateTimeStep.Day: return date.Day;
                    case DateTimeStep.Hour: return date.Hour;
                    case DateTimeStep.Minute: return date.Minute;
                    default: return date.Second;
                }
            }

            return value;
        }

        private static List<object> Keys(IEnumerable<Func<string, object>> items, PropertyGroupDescriptionBase description)
        {
            List<object> keys = items.Select(i => KeyOf(i, description)).Distinct().ToList();
            keys.Sort(description?.GroupComparer != null ? (Comparison<object>)description.GroupComparer.Compare : Comparer.Default.Compare);
            return keys;
        }

        /// <summary>The aggregate of the matching items' values: a sum for Sum, otherwise a count.</summary>
        private static string Aggregate(IEnumerable<Func<string, object>> items, PropertyAggregateDescription aggregate)
        {
            if (aggregate == null)
            {
                return string.Empty;
            }

            List<object> values = items.Select(i => i(aggregate.PropertyName)).Where(v => v != null && v != DBNull.Value).ToList();
            // In this stub, Sum gives a sum and every other function gives a count of the non-null
            // values, unlike the library, where functions such as Average, Min and Max compute
            // their own results.
            if (aggregate.AggregateFunction?.Name == "Sum")
            {
                return values.Sum(v => Convert.ToDouble(v, CultureInfo.InvariantCulture)).ToString(CultureInfo.CurrentCulture);
            }

            return values.Count.ToString(CultureInfo.CurrentCulture);
        }
    }

    /// <summary>A description shown in a descriptor area: its text and a sort arrow.</summary>
    public partial class PivotGroupDescriptorElement : LightVisualElement
    {
        public PivotGroupDescriptorElement()
        {
            this.AddPart(new ArrowPrimitive());
        }
    }

    /// <summary>A filter description shown in the filter area, with the button that opens its filter.</summary>
    public partial class PivotFilterDescriptorElement : LightVisualElement
    {
        public PivotFilterDescriptorElement()
        {
            this.FilterButton = this.AddPart(new RadButtonElement());
        }

        public RadButtonElement FilterButton { get; }
    }
}
