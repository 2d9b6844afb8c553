using System;

namespace SELTEVIA.Hsms {
    /// <summary>
    /// Marked serializable so the settings object can be passed to runtime serialization as a
    /// whole.
    /// </summary>
    [Serializable]
    public class CommParameters
    {
        public string Name { get; set; }
        public int DeviceID { get; set; }
        public bool IsHost { get; set; }
        public ConnectMode ConnectMode { get; set; }
        public string RemoteAddress { get; set; }
        public int PortNo { get; set; }

        public int T3 { get; set; }
        public int T5 { get; set; }
        public int T6 { get; set; }
        public int T7 { get; set; }
        public int T8 { get; set; }
        public int LinkTestInterval { get; set; }

        public bool UseSyncronizedEvent { get; set; }

        /// <summary>
        /// Calls Clear so that a new instance holds the default settings rather than null or zero
        /// values.
        /// </summary>
        public CommParameters()
        {
            Clear();
        }

        /// <summary>
        /// Resets every property to its default: passive and not host, device 1, loopback address
        /// on port 8000, and the preset timer values.
        /// </summary>
        public void Clear()
        {
            Name = string.Empty;
            DeviceID = 1;
            IsHost = false;
            ConnectMode = ConnectMode.Passive;
            RemoteAddress = "127.0.0.1";
            PortNo = 8000;
            T3 = 45000;
            T5 = 10000;
            T6 = 5000;
            T7 = 10000;
            T8 = 5000;
            LinkTestInterval = 30000;
            UseSyncronizedEvent = true;
        }
    }
}
