/*
 * Describes one agent row, keyed by AgentID, with its target IDs, failover choice, origin IP and
 * State timestamp. It plugs into baseModel's reflection-driven persistence: the overrides pass
 * this type to the generic helpers, and Create turns each DataRow returned by a query into an
 * instance. Because the table name comes from the runtime type name, records are read from and
 * written to a table called AgentServerInfo.
 */
using System;

namespace BRILELIN.Data.Model
{
    [Serializable]
    public class AgentServerInfo : baseModel
    {
        public AgentServerInfo(string agentId)
        {
            AgentID = agentId;
            AgentName = "";
            // Target IDs start as "-1" rather than empty. State is left at DateTime's default
            // until it is read from the database.
            OriginTargetID = "-1";
            TargetID = "-1";
            FailoverServerID = "";
            FailoverUse = false;
            OriginIP = "";
        }

        public AgentServerInfo()
        {
            AgentID = "";
            AgentName = "";
            OriginTargetID = "-1";
            TargetID = "-1";
            FailoverServerID = "";
            FailoverUse = false;
            OriginIP = "";
        }

        public AgentServerInfo(System.Data.DataRow row)
        {
            // ToString turns a DBNull column into an empty string. The FailoverUse and State casts
            // below, however, need a non-null value of the exact type or they throw.
            AgentID = row["AgentID"].ToString();
            AgentName = row["AgentName"].ToString();

            OriginTargetID = row["OriginTargetID"].ToString();
            TargetID = row["TargetID"].ToString();
            FailoverServerID = row["FailoverServerID"].ToString();
            FailoverUse = (bool)row["FailoverUse"];
            OriginIP = row["OriginIP"].ToString();
            // On MSSQL the DateTimeTrigger that CreateDB adds overwrites State with GETDATE() on
            // every insert and update, so the saved value is the server's time.
            State = (DateTime)row["State"];
        }

        public string AgentID { get; set; }
        public string AgentName { get; set; }
        public string OriginTargetID { get; set; }
        public string TargetID { get; set; }
        public string FailoverServerID { get; set; }
        public bool FailoverUse { get; set; }
        public string OriginIP { get; set; }
        public DateTime State { get; set; }

        
        protected override object GetData(params KV[] args) => GetData < AgentServerInfo >(args);
        protected override object GetDataList() => GetDataList<AgentServerInfo>();
        protected override object GetDataList(params KV[] args) => GetDataList<AgentServerInfo>(args);        
        protected override int DeleteData(object obj) => DeleteData<AgentServerInfo>((AgentServerInfo)obj);
        protected override int DeleteData(params KV[] args) => DeleteData<AgentServerInfo>(args);
        /// <summary>
        /// SetData inserts or updates depending on whether a row with the same AgentID already
        /// exists, because AgentID is the only entry in DB_Keys.
        /// </summary>
        protected override int SetData(Object obj) => SeData<AgentServerInfo>((AgentServerInfo)obj);

        protected override string[] DB_Keys => new string[] { "AgentID" };

        protected override object Create(System.Data.DataRow row)
        {
            return new AgentServerInfo(row);
        }

        protected override object Create()
        {
            return new AgentServerInfo();
        }
    }
}
