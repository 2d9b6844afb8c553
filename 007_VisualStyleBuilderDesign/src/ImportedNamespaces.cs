// Namespaces the designer's files import (or alias) but no file of the first commit declares.
namespace VisualStyleBuilder.Design.RepositoryItems.Telerik
{
    internal static class NamespaceMarker
    {
    }
}
