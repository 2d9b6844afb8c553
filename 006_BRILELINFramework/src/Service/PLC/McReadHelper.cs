/*
 * A serializable request record for an MC read, built either from a tag name with a message type
 * or from a device, start address and size. All values are fixed at construction.
 */
using System;
using SELTEVIA.MelsecQ.Model;

namespace BRILELIN.Framework.Service.PLC
{
    /// <summary>
    /// User Activity의 MC Request 정보를 유지합니다.
    /// </summary>
    [Serializable]
    public class McReadHelper
    {
        public McReadHelper(string tagName , eMessageType type)
        {
            this.TagName = tagName;
            this.MessageType = type;
            // The tag form has no size or device, so it stores -1 and DEVICE.None. The address
            // form stores eMessageType.NotUsed instead.
            this.ReadSize = -1;
            Device = DEVICE.None;
        }

        public McReadHelper(DEVICE device , string address, int size)
        {
            this.TagName = address;
            this.MessageType = eMessageType.NotUsed;
            this.ReadSize = size;
            Device = device;
        }
       

        public string TagName { get; private set; }
        public int ReadSize { get; private set; }
        public DEVICE Device { get; private set;}
        public eMessageType MessageType { get; private set; }

        
    }
}
