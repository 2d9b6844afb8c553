using System;
using System.Net.Sockets;
using System.Net;
using System.Runtime.CompilerServices;

namespace SELTEVIA.Hsms.Events
{
    internal class NamespaceDoc
    {
    }

    /// <summary>
    /// Connect/Disconnect 이벤트를 수행할 때 발생하는 이벤트 아규먼트
    /// </summary>
    public class ConnectEventArgs : EventArgs
    {
        /// <summary>
        /// 원격 네트워크 주소(IP)
        /// </summary>
        public EndPoint Remote { get; private set; }

        /// <summary>
        /// 로컬 네트워크 주소(IP)
        /// </summary>
        public EndPoint Local { get; private set; }

        /// <summary>
        /// ConnectEventArgs 생성자
        /// </summary>
        /// <param name="socket">상대방과 연결된 소켓</param>
        public ConnectEventArgs(Socket socket)
        {
            // With a null socket both endpoints stay null.
            if (socket == null) return;

            this.Remote = socket.RemoteEndPoint;
            this.Local = socket.LocalEndPoint;
        }
    }
}
