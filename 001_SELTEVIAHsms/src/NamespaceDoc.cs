namespace SELTEVIA.Hsms
{
    /// <summary>
    /// The <see cref="SELTEVIA.Hsms"/> namespace contains types for SECS communication.
    /// </summary>
    internal class NamespaceDoc
    {

    }
}
