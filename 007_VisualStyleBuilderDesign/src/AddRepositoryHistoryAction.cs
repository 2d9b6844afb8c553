/*
 * Undoes an add-repository-item step by dispatching a remove message with the same data and this
 * action as sender; redoes it by re-dispatching the recorded message, each before the base
 * bookkeeping.
 */
namespace VisualStyleBuilder.Design
{
    public class AddRepositoryHistoryAction : VsbHistoryAction
    {
        public AddRepositoryHistoryAction(VsbMessage msg)
            : base(msg)
        {
        }

        public override bool Undo()
        {
            VsbMessage msg = new VsbMessage(MessageIds.REMOVE_REPOSITORY_ITEM_MESSAGE_ID, this.Message.Data, this);
            VSBApplication.Instance.DispatchMessage(msg);
            return base.Undo();
        }

        public override bool Redo()
        {
            VSBApplication.Instance.DispatchMessage(this.Message);
            return base.Redo();
        }
    }
}
