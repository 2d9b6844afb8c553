/*
 * Holds the settings for a MELSEC Q link: host address, port, simulation flag, scan rate, a file
 * path, and the network and PC numbers. The System.ComponentModel attributes only control how a
 * property grid groups, labels and locks each property. Every setter stores its value without any
 * check.
 */
using System;
using System.ComponentModel;
using SELTEVIA.IO.MelsecQ.Utils;

namespace SELTEVIA.MelsecQ.Melsec
{
    [Serializable]
    internal class MelsecQConfig
    {
        private byte netNo;
        /// <summary>
        /// The PC number starts at 0xFF, while the network number starts at 0.
        /// </summary>
        private byte pcNo = (byte)0xFF;
        /// <summary>
        /// Defaults to the local loopback host.
        /// </summary>
        private string ipAddress = "127.0.0.1";
        /// <summary>
        /// Stays 0 until it is set.
        /// </summary>
        private int portNo;
        private bool isSimulrationMode = false;
        private int scanRate = 100;
        private string configFile = "./McDefultConfig.xml";

        [Category("1.Required"), ReadOnly(false)]
        public string IpAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                ipAddress = value;
            }
        }

        [Category("1.Required"), DisplayName("Port No"), ReadOnly(false)]
        public int PortNo
        {
            get
            {
                return portNo;
            }
            set
            {
                portNo = value;
            }
        }

        [Category("1.Required"), DisplayName("Is Simulration Mode"), ReadOnly(false)]
        public bool IsSimulrationMode
        {
            get
            {
                return isSimulrationMode;
            }
            set
            {
                isSimulrationMode = value;
            }
        }

        /// <summary>
        /// Shown under the label "Log Path", though it stores configFile, which defaults to a
        /// relative XML path.
        /// </summary>
        [Category("2.Option"), DisplayName("Log Path"), ReadOnly(false)]
        public string ConfigFileName
        {
            get
            {
                return configFile;
            }
            set
            {
                configFile = value;
            }
        }
 
        /// <summary>
        /// Starts at 100; the number is not interpreted here.
        /// </summary>
        [Category("2.Option"), DisplayName("Scan Rate"), ReadOnly(false)]
        public int ScanRate
        {
            get
            {
                return scanRate;
            }
            set
            {
                scanRate = value;
            }
        }

        /// <summary>
        /// ReadOnly(true) locks this and PcNo only in a property grid; code can still set both.
        /// </summary>
        [Category("3.Not used"), DisplayName("Network No"), ReadOnly(true)]
        public byte NetNo
        {
            get
            {
                return netNo;
            }
            set
            {
                netNo = value;
            }
        }

        [Category("3.Not used"), DisplayName("PC No"), ReadOnly(true)]
        public byte PcNo
        {
            get
            {
                return pcNo;
            }
            set
            {
                pcNo = value;
            }
        }
    }
}
