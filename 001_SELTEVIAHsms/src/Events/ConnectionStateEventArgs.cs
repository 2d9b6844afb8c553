/*
 * Event data carrying one HsmsConnectionState, fixed in the constructor and read-only to handlers.
 */
using System;

namespace SELTEVIA.Hsms.Events
{
    public class ConnectionStateEventArgs : EventArgs
    {
        public HsmsConnectionState State { get; private set; }

        public ConnectionStateEventArgs(HsmsConnectionState state)
        {
            this.State = state;
        }
    }
}
