/*
 * This is the singleton remoting endpoint registered by RemoteServer: a remote NotofyMessage call
 * stores the received RemoteObject as RemoteCache's current NotifyData.
 */
using System;
using BRILELIN.ActivityLibrary;

namespace BRILELIN.Framework
{
    [Serializable]
    class RemotableObject : MarshalByRefObject
    {
        public RemotableObject()
        {

        }

        public void NotofyMessage(RemoteObject message)
        {
            RemoteCache.GetInstance().NotifyData = message;
        }
    }
}
