/*
 * Holds the primary SecsMessage passed to its constructor, and the private setter keeps it from
 * being replaced afterwards.
 */
using System;

using SELTEVIA.Hsms.SECSII;

namespace SELTEVIA.Hsms.Events
{
    public class ReplyTimeoutEventArgs : EventArgs
    {
        public SecsMessage PrimaryMessage
        {
            get;
            private set;
        }

        public ReplyTimeoutEventArgs(SecsMessage primaryMessage)
        {
            this.PrimaryMessage = primaryMessage;
        }
    }
}
