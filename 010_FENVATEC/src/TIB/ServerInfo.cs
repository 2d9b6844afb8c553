/*
 * Holds the settings for one messaging connection: service, daemon and network, plus ledger and
 * transport options. Every instance gets a fresh GUID in the parameterless constructor, which the
 * other constructor chains to. Only this class or a subclass can change the GUID.
 */
using System.Xml.Serialization;

namespace FENVATEC.TIB
{
    public class ServerInfo
    {
        public TransportType TransportType { get; set; } = TransportType.Reliable;

        public string GUID { get; protected set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string Service { get; set; } = string.Empty;

        public string Daemon { get; set; } = string.Empty;

        public string Network { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string CMName { get; set; } = string.Empty;

        public bool RequestOld { get; set; } = false;

        public string LedgerName { get; set; } = string.Empty;

        public bool SyncLedger { get; set; } = false;

        public ServerInfo() { GUID = System.Guid.NewGuid().ToString();  }

        public ServerInfo(string server, string service, string daemon, string network, string subject) : this()
        {
            this.Name = server;
            this.Service = service;
            this.Daemon = daemon;
            this.Network = network;
        }
    }
}
