/*
 * Reverses an add-state step by dispatching a RemoveState message carrying the recorded data, and
 * replays it by dispatching the recorded message again unchanged. Both paths then return whatever
 * the base implementation returns.
 */
namespace VisualStyleBuilder.Design
{
    internal class AddStateHistoryAction : VsbHistoryAction
    {
        public AddStateHistoryAction(VsbMessage msg)
            : base(msg)
        {
        }

        public override bool Undo()
        {
            VsbMessage message = new VsbMessage((int)MessageType.RemoveState, base.Message.Data, this);
            VSBApplication.Instance.DispatchMessage(message);
            return base.Undo();
        }

        public override bool Redo()
        {
            VSBApplication.Instance.DispatchMessage(base.Message);
            return base.Redo();
        }
    }
}
