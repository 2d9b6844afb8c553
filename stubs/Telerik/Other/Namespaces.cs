// Stand-in for namespaces of the control library that the designer's files import but whose
// types it does not name: each holds one internal marker so that the imports resolve.

namespace Telerik.WinControls.Themes.UI { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.UI.VisualElementTree { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.Localization { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.Elements { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.Keyboard { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.Docking { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.Commands { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.StructuredMetadata { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.Themes.FileSerialization { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.UI.Design { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinForms.Documents.Model { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinForms.Documents.FormatProviders { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinForms.Documents.FormatProviders.Rtf { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinForms.Documents.Common.FormatProviders { internal static class OtherNamespaceMarker { } }
namespace TelerikCommon { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.UI.StyleBuilder { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.UI.TabbedForm { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.UI.GridView { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.RichTextBox.TextGraphics { internal static class OtherNamespaceMarker { } }
namespace Telerik.WinControls.RichTextBox.Model { internal static class OtherNamespaceMarker { } }
