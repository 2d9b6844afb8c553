/*
 * Hosts a local TCP remoting channel that exposes RemotableObject as a singleton, and passes
 * itself to RemoteCache so that Notify can forward results to a single assigned handler.
 * AssignNotifyEvent must be called before Notify. The channel field is static and therefore shared
 * by all instances, and StopServer unregisters it.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Formatters;

namespace BRILELIN.Framework
{
    [Serializable]
    class RemoteServer : IRemoteObserver
    {
        public ResultNotifyEventHandler ResultNotifyEvent;
        static TcpChannel channel;

        public RemoteServer()
        {
        }

        public int StartServer(int port, string objectUrl)
        {
            // Each failed channel creation, such as a port already in use, moves on to the next
            // port. A busy 9000 leads to 9001, and the port actually used is returned.
            while(true)
            {
                try
                {
                    IDictionary properties = new Hashtable();
                    properties["port"] = port;
                    // This TcpChannel setting makes the channel refuse requests that come from
                    // other machines.
                    properties["rejectRemoteRequests"] = true;

                    BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
                    serverProvider.TypeFilterLevel = TypeFilterLevel.Low;

                    channel = new TcpChannel(properties, null, serverProvider);
                    break;
                }
                catch (Exception)
                {
                    port++;
                }
            }
            
            ChannelServices.RegisterChannel(channel, false);                   

            // The URI stays registered after StopServer, so a restart in this process registers it only once.
            if (!Array.Exists(RemotingConfiguration.GetRegisteredWellKnownServiceTypes(), t => t.ObjectUri == objectUrl))
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemotableObject), objectUrl, WellKnownObjectMode.Singleton);

            RemoteCache.Attach(this);

            return port;
        }

        public void StopServer()
        {
            if(channel != null)
            {
                ChannelServices.UnregisterChannel(channel);
                channel = null;
            }
        }

        public void AssignNotifyEvent(ResultNotifyEventHandler resultNotifyEvent)
        {
            this.ResultNotifyEvent = resultNotifyEvent;
        }

        public void Notify(RemoteObject resultData)
        {
            // Throws NullReferenceException if AssignNotifyEvent has not supplied a handler.
            ResultNotifyEvent(resultData);
        }
    }
}
