/*
 * Declares an empty internal class in the logs namespace, with no members.
 */
namespace SELTEVIA.Hsms.Logs
{
    class NamespaceDoc
    {
    }
}
