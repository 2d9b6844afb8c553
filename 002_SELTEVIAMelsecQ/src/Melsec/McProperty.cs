/*
 * Holds the connection settings for one PLC link: an IP address, a port number and a config file
 * path, set by property or through the three-argument constructor.
 */
using System;
using SELTEVIA.MelsecQ.Model;

namespace SELTEVIA.MelsecQ.Melsec
{
    [Serializable]
    public class McProperty : BaseProperty
    {
        public string IPAddress { get; set; }
        public int Port { get; set; }
        public string ConfigFilePath { get; set; }

        //Constructor
        public McProperty()
        {
        }

        public McProperty(string ip, int port, string configFilePath)
        {
            IPAddress = ip;
            Port = port;
            ConfigFilePath = configFilePath;
        }
    }
}
