/*
 * Carries the socket returned by EndAccept to Accepted handlers. The readonly field keeps it fixed
 * for the life of the event.
 */
using System;
using System.Net.Sockets;

namespace SELTEVIA.Hsms
{
    internal class SocketAcceptEventArgs : EventArgs 
    {
        private readonly Socket _socket;

        public SocketAcceptEventArgs(Socket socket)
        {
            _socket = socket;
        }

        public Socket Socket
        {
            get { return _socket; }
        }
    }
}
