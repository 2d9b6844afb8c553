using System;
using System.Collections.Generic;
using SELTEVIA.MelsecQ.Model;

namespace SELTEVIA.MelsecQ.Melsec
{
    /// <summary>
    /// Event: a B trigger bit whose word groups are read when it turns on. Monitoring: every group
    /// tag is polled. None: tags read and written on demand only.
    /// </summary>
    public enum eEventType
    {
        Event,
        Monitoring,
        None
    }

    /// <summary>
    /// The tag map file (XmlSerializer root): PLC address and port, then the messages.
    /// </summary>
    [Serializable]
    public class McTagConfig
    {
        public string IPAddress { get; set; } = "";
        public string Port { get; set; } = "";
        public List<McMessageConfig> MessageList { get; set; } = new List<McMessageConfig>();
    }

    /// <summary>
    /// One message: its name, trigger address (hex) and format, and its tag groups.
    /// </summary>
    [Serializable]
    public class McMessageConfig
    {
        public eEventType Type { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public int Size { get; set; }
        public eDataFormat DataFormat { get; set; }
        public DEVICE DeviceType { get; set; }
        public int Division { get; set; }
        public string Description { get; set; }
        public List<McTagGroupConfig> TagGroupList { get; set; } = new List<McTagGroupConfig>();
    }

    /// <summary>
    /// Group names are "Message.Group"; tag names within are "Message.Group.Tag".
    /// </summary>
    [Serializable]
    public class McTagGroupConfig
    {
        public string Name { get; set; }
        public List<McTagItemConfig> TagList { get; set; } = new List<McTagItemConfig>();
    }

    [Serializable]
    public class McTagItemConfig
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public int Size { get; set; }
        public eDataFormat DataFormat { get; set; }
        public DEVICE DeviceType { get; set; }
        public int Division { get; set; }
    }
}
