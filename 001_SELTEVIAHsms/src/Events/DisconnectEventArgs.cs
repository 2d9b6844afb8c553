/*
 * Event data with no fields, so its type is all that handlers receive.
 */
using System;

namespace SELTEVIA.Hsms.Events
{
    public class DisconnectEventArgs : EventArgs
    {
        public DisconnectEventArgs()
        {

        }
    }
}
