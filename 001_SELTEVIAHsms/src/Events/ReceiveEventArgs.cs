/*
 * Carries a received SecsMessage in event arguments; only the constructor sets it.
 */
namespace SELTEVIA.Hsms.Events
{
    public class ReceiveEventArgs : System.EventArgs
    {
        public SECSII.SecsMessage ReceivedMessage { get; private set; }

        public ReceiveEventArgs(SECSII.SecsMessage message)
        {
            this.ReceivedMessage = message;
        }
    }
}
