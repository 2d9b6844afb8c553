/*
 * Sends RemoteObject payloads over .NET Remoting TCP to a RemotableObject published on the local
 * machine.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace BRILELIN.Framework
{
    /// <summary>
    /// The child domain's way back to RemoteServer: calls the well-known RemotableObject at
    /// tcp://localhost:port/url.
    /// </summary>
    [Serializable]
    class RemoteClient
    {
        private string url;

        public RemoteClient(int port, string objectUrl)
        {
            url = string.Format("tcp://localhost:{0}/{1}", port, objectUrl);

            // A client channel is registered only when no channel named "tcp" exists yet, because
            // registering a second channel under the same name throws.
            if (ChannelServices.GetChannel("tcp") == null)
                ChannelServices.RegisterChannel(new TcpClientChannel(), false);
        }

        public void SendData(RemoteObject data)
        {
            // GetObject only builds a proxy; the connection is made by the call on the next line,
            // which fails there if nothing is listening.
            RemotableObject obj = (RemotableObject)Activator.GetObject(typeof(RemotableObject), url);
            obj.NotofyMessage(data);
        }
    }
}
