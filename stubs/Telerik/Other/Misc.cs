// Stand-in for single parts of the control library the designer's previews look up: the desktop
// alert popup (.UI.Alert), the bread crumb's suggestion list (.UI.BreadCrumb), keyboard keys
// (.VirtualKeyboard), spreadsheet headings (Telerik.WinForms.Controls.Spreadsheet...), the syntax
// editor's document, tags, taggers and margins (Telerik.WinForms...SyntaxEditor...) and task sub-tasks.

namespace Telerik.WinControls.UI.Alert
{
    /// <summary>The small window a desktop alert pops up in.</summary>
    public partial class DesktopAlertPopup : RadForm { }
}

namespace Telerik.WinControls.UI.BreadCrumb
{
    public partial class BreadCrumbAutoCompleteSuggestDropDownListElement : LightVisualElement { }
}

namespace Telerik.WinControls.VirtualKeyboard
{
    public partial class Key : Telerik.WinControls.UI.LightVisualElement { }

    public partial class ToggleKey : Telerik.WinControls.UI.LightVisualElement { }
}

namespace Telerik.WinControls.UI.TaskBoard
{
    /// <summary>One step of a task card; done when Completed.</summary>
    public partial class SubTask
    {
        public SubTask(RadElement owner) { this.Owner = owner; }

        public RadElement Owner { get; }
        public bool Completed { get; set; }
    }
}

namespace Telerik.WinForms.Controls.Spreadsheet.Worksheets.Margins
{
    public partial class RowHeading : Telerik.WinControls.UI.LightVisualElement { }

    public partial class ColumnHeading : Telerik.WinControls.UI.LightVisualElement { }

    public partial class SelectAllControl : Telerik.WinControls.UI.LightVisualElement { }
}

namespace Telerik.WinControls.Spreadsheet.UI
{
    /// <summary>The element a heading or selector holds its content in.</summary>
    public partial class ContentControl : Telerik.WinControls.UI.LightVisualElement { }
}

namespace Telerik.WinForms.SyntaxEditor.Core.Text
{
    /// <summary>The text a syntax editor shows.</summary>
    public partial class TextDocument
    {
        public TextDocument(string text) { this.Text = text ?? string.Empty; }
        public string Text { get; set; }
    }
}

namespace Telerik.WinForms.SyntaxEditor.Core.Tagging
{
    /// <summary>A mark a tagger puts on a span of the text.</summary>
    public interface ITag { }

    /// <summary>Puts tags of type T on a document's text.</summary>
    public interface ITagger<T> where T : ITag { }

    /// <summary>Marks a span as of a kind (keyword, comment, ...).</summary>
    public partial class ClassificationTag : ITag { }

    /// <summary>Marks a span that can be folded.</summary>
    public partial class FoldingRegionTag : ITag { }
}

namespace Telerik.WinForms.Controls.SyntaxEditor.Taggers
{
    using Telerik.WinForms.SyntaxEditor.Core.Tagging;

    /// <summary>Classifies the words of C# text for a syntax editor.</summary>
    public partial class CSharpTagger : ITagger<ClassificationTag>
    {
        public CSharpTagger(Telerik.WinControls.RadElement editor) { this.Editor = editor; }

        public Telerik.WinControls.RadElement Editor { get; }
    }

    /// <summary>Finds the foldable blocks of C# text for a syntax editor.</summary>
    public partial class CSharpFoldingTagger : ITagger<FoldingRegionTag>
    {
        public CSharpFoldingTagger(Telerik.WinControls.RadElement editor) { this.Editor = editor; }

        public Telerik.WinControls.RadElement Editor { get; }
    }
}

namespace Telerik.WinForms.Controls.SyntaxEditor.UI.Margins
{
    public partial class FoldingMargin : Telerik.WinControls.UI.LightVisualElement { }

    public partial class LineNumberMargin : Telerik.WinControls.UI.LightVisualElement { }
}
