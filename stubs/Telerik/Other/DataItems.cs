// Stand-in for the data items of the control library's heat map, tree map and task board
// (Telerik.WinControls.UI.HeatMap/.TreeMap/.TaskBoard): value holders the previews are filled with.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using Telerik.WinControls.Drawing;

namespace Telerik.WinControls.UI.HeatMap
{
    /// <summary>Turns a cell value into a color.</summary>
    public abstract partial class HeatMapColorizer { }

    public partial class HeatMapGradientColorizer : HeatMapColorizer
    {
        /// <summary>When false, stop positions are fractions of the value range, else raw values.</summary>
        public bool IsAbsolute { get; set; }
        public List<GradientStop> GradientStops { get; } = new List<GradientStop>();
    }

    /// <summary>One column of a heat map: its header and the data member it reads.</summary>
    public partial class MemberMapping
    {
        public string Header { get; set; }
        public string ValueMember { get; set; }
        public HeatMapColorizer Colorizer { get; set; }
    }

    public partial class MemberMappingsCollection : Collection<MemberMapping> { }

    /// <summary>What a heat map shows: rows from a data source, columns from member mappings.</summary>
    public abstract partial class HeatMapDefinition
    {
        public object DataSource { get; set; }
    }

    public partial class VerticalDefinition : HeatMapDefinition
    {
        public string HeaderMember { get; set; }
        public MemberMappingsCollection MemberMappings { get; set; } = new MemberMappingsCollection();
    }
}

namespace Telerik.WinControls.UI.TreeMap
{
    public partial class TreeMapDataItemGroup
    {
        public TreeMapDataItemGroup(string text) { this.Text = text; }
        public string Text { get; set; }
    }

    public partial class TreeMapDataItem
    {
        public TreeMapDataItem(string text, double value) { this.Text = text; this.Value = value; }
        public string Text { get; set; }
        public double Value { get; set; }
        public TreeMapDataItemGroup Group { get; set; }
    }
}

namespace Telerik.WinControls.UI.TaskBoard
{
    public partial class UserInfo
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
