// Stand-in for the pivot descriptions of the control library's Telerik.Pivot.Core namespaces:
// value holders the pivot grid sample is described with.
using System.Collections;

namespace Telerik.Pivot.Core
{
    /// <summary>Base of the row and column group descriptions a pivot grid holds.</summary>
    public abstract partial class PropertyGroupDescriptionBase
    {
        public string PropertyName { get; set; }
        public IComparer GroupComparer { get; set; }
    }

    public partial class PropertyGroupDescription : PropertyGroupDescriptionBase { }

    public partial class DateTimeGroupDescription : PropertyGroupDescriptionBase
    {
        public DateTimeStep Step { get; set; }
    }

    public partial class DoubleGroupDescription : PropertyGroupDescriptionBase
    {
        public double Step { get; set; }
    }

    public enum DateTimeStep { Year, Quarter, Month, Week, Day, Hour, Minute, Second }

    /// <summary>Orders groups by their names.</summary>
    public partial class GroupNameComparer : IComparer
    {
        public int Compare(object x, object y) { return Comparer.Default.Compare(x?.ToString(), y?.ToString()); }
    }

    /// <summary>Orders groups by their values.</summary>
    public partial class GrandTotalComparer : IComparer
    {
        public int Compare(object x, object y) { return Comparer.Default.Compare(x, y); }
    }

    public partial class PropertyAggregateDescription
    {
        public string PropertyName { get; set; }
        public Aggregates.AggregateFunction AggregateFunction { get; set; }
    }

    public partial class PropertyFilterDescription
    {
        public string PropertyName { get; set; }
    }
}

namespace Telerik.Pivot.Core.Aggregates
{
    public partial class AggregateFunction
    {
        public AggregateFunction(string name) { this.Name = name; }
        public string Name { get; }
    }

    public static partial class AggregateFunctions
    {
        public static readonly AggregateFunction Sum = new AggregateFunction("Sum");
    }
}
