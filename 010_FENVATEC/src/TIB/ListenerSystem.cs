/*
 * Turns each received Rendezvous message into a TibRendezvousEventArgs and raises it through
 * OnReceivedEvent rather than the raw-message event.
 */
namespace FENVATEC.TIB
{
    /// <summary>
    /// 시스템 메시지 전용 리스너
    /// </summary>
    public class ListenerSystem : ListenerInfo
    {
        public override void ReceivedMessage(object sender, TIBCO.Rendezvous.MessageReceivedEventArgs eventArgs)
        {
            var message = eventArgs.Message;

            var event_Args = new TibRendezvousEventArgs(message);

            Raise_ReceivedEvent(event_Args);
        }
    }
}
