/*
 * Wraps a repository edit message and adds nothing to the base history action.
 */
namespace VisualStyleBuilder.Design
{
    public class RepositoryEditHistoryAction : VsbHistoryAction
    {
        public RepositoryEditHistoryAction(VsbMessage message)
            : base(message)
        {
        }
    }
}
