namespace FENVATEC.Extensions
{
    /// <summary>
    /// Names the namespace the DATA and NETWORK files import; the extension classes themselves live in FENVATEC.
    /// </summary>
    internal static class NamespaceMarker { }
}
