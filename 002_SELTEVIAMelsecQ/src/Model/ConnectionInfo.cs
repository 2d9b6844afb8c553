/*
 * Bundles a TcpClient with its endpoint and two status flags. The client and endpoint can be set
 * only through the constructor, while the flags stay writable and IsError starts as false.
 */
using System;
using System.Net.Sockets;
using System.Net;
namespace SELTEVIA.MelsecQ.Model
{
    [Serializable]
    internal class ConnectionInfo
    {
        public ConnectionInfo()
        {

        }

        public ConnectionInfo(TcpClient tcpClient, EndPoint endPoint, bool isConnected)
        {
            TcpClient = tcpClient;
            EndPoint = endPoint;
            IsConnected = isConnected;
            IsError = false;
        }

        public TcpClient TcpClient { get;private set; }

        public EndPoint EndPoint { get; private set; }

        public bool IsConnected { get; set; }

        public bool IsError { get; set; }
    }
}
