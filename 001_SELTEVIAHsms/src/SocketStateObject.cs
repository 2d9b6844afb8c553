/*
 * Holds the per-socket receive state used by AsyncSocketClient, together with the event data the
 * socket layer raises. SocketSendCompleteEventArgs carries a sent byte count; the close and
 * connection event data carry nothing.
 */
using System;
using System.Net.Sockets;

namespace SELTEVIA.Hsms
{
    /// <summary>
    /// Receive buffer of AsyncSocketClient: Pos bytes of Size are in Buffer.
    /// </summary>
    [Serializable]
    internal class SocketStateObject
    {
        public SocketStateObject(Socket socket, int bufferSize)
        {
            Socket = socket;
            // The buffer is allocated once at the given size, and Pos and Size start at zero.
            Buffer = new byte[bufferSize];
        }

        public Socket Socket { get; set; }
        public byte[] Buffer { get; set; }
        public int Pos { get; set; }
        public int Size { get; set; }
    }

    internal class SocketSendCompleteEventArgs : EventArgs
    {
        public SocketSendCompleteEventArgs(int sentBytes)
        {
            SentBytes = sentBytes;
        }

        public int SentBytes { get; private set; }
    }

    internal class SocketCloseEventArgs : EventArgs
    {
    }

    internal class SocketConnectionEventArgs : EventArgs
    {
    }
}
