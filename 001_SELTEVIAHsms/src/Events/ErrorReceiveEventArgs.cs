/*
 * Event data carrying one SecsMessage, fixed in the constructor and read-only to handlers.
 */
using System;
using SELTEVIA.Hsms.SECSII;

namespace SELTEVIA.Hsms.Events
{
    public class ErrorReceiveEventArgs : EventArgs
    {
        public SecsMessage Message { get; private set; }

        public ErrorReceiveEventArgs(SecsMessage message)
        {
            this.Message = message;
        }
    }
}
