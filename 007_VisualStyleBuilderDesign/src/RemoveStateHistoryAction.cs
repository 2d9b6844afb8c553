/*
 * Reverses a remove-state step by dispatching an AddState message carrying the recorded data, and
 * replays it by dispatching the recorded message again. Both paths then return the base result.
 */
namespace VisualStyleBuilder.Design
{
    internal class RemoveStateHistoryAction : VsbHistoryAction
    {
        public RemoveStateHistoryAction(VsbMessage msg)
            : base(msg)
        {
        }

        public override bool Undo()
        {
            VsbMessage message = new VsbMessage((int)MessageType.AddState, base.Message.Data, this);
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
