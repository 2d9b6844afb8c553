/*
 * A serializable remoting message that pairs a notification type with arbitrary data, both set
 * only by the constructor.
 */
using System;
using BRILELIN.ActivityLibrary;

namespace BRILELIN.Framework
{
    [Serializable]
    class RemoteObject
    {
        public RemoteObject( eNofifyType type , object data )
        {
            Type = type;
            Data = data; 
        }

        public eNofifyType Type { get; private set; }
        public object Data { get; private set; }
    }

}
