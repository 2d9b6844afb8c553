using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Receives the designer's messages it registered for (VSBApplication.AddMessageListener).
    /// </summary>
    public interface IVsbMessageListener
    {
        void ProcessMessage(VsbMessage message);
    }

    /// <summary>
    /// A document view that shows the previewed control.
    /// </summary>
    public interface IPreviewControl
    {
        Control PreviewControl { get; }

        void CenterPreviewControl();
    }

    public enum ActiveDocumentView
    {
        Design,
        Preview,
        NotAvailable
    }

    /// <summary>
    /// How the current theme was opened.
    /// </summary>
    public enum ThemeLoadMode
    {
        SelectedFiles,
        Directory,
        Package,
        FileFromCommandLine,
        XmlFileFromCommandLine,
        DirectoryFromCommandLine
    }

    public enum ElementEditAction
    {
        ModifyPropertySetting,
        RemovePropertySetting
    }

    public enum RepositoryItemEditAction
    {
        AddSetting,
        ModifySetting,
        ResetSetting
    }

    public enum SelectElementOptions
    {
        VisibleOnly,
        Any
    }

    /// <summary>
    /// The edge or corner a resize grip drags.
    /// </summary>
    public enum ResizeDirection
    {
        Left,
        Top,
        Right,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}

namespace VisualStyleBuilder.Design.StructuredMetadata
{
    // Imported by VsbPageViewMetadata.cs; nothing of the designer lives in it.
    internal static class NamespaceMarker
    {
    }
}
