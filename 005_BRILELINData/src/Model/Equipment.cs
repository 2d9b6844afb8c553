namespace BRILELIN.Data.Model
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.IO;

    using BRILELIN.Data.Model.Handler;

    /// <summary>
    /// Excel의 이름과 Database Table의 이름을 동일하게 맞추어야 함.
    /// </summary>
    [Serializable]
    public class Equipment : baseModel
    {
        private FileInfo fileInfo = new FileInfo();

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Equipment()
        {
        }
        /// <summary>
        /// Every column except OriginServerIP must be present in the row, or the indexer throws and
        /// the record is not built.
        /// </summary>
        public Equipment(DataRow row)
        {
            this.EquipmentID = row["EquipmentID"].ToString();
            this.Line = row["Line"].ToString();
            this.ModelID = row["ModelID"].ToString();
            this.Version = row["Version"].ToString();
            this.CusLibVersion = row["CusLibVersion"].ToString();
            this.ServerName = row["ServerName"].ToString();
            this.ServerIP = row["ServerIP"].ToString();
            this.LogPath = row["LogPath"].ToString();
            this.LogStyle = row["LogStyle"].ToString();
            // Convert.ToInt32 accepts a number or numeric text. DBNull or non-numeric text throws,
            // so LogBackupDays must be filled in the table.
            this.LogBackupDays = Convert.ToInt32(row["LogBackupDays"]);
            this.Description = row["Description"].ToString();
            // The column must hold a DateTime; DBNull throws here.
            this.DateTime = (DateTime)row["DateTime"];
            this.Modifier = row["Modifier"].ToString();
            this.RunningVersion = row["RunningVersion"].ToString();
            
            // A row without an OriginServerIP column, or any other failure reading it, falls back
            // to ServerIP. The original address then equals the current one until it is set
            // otherwise.
            try
            {
                this.OriginServerIP = row["OriginServerIP"].ToString();
            }
            catch (Exception)
            {
                OriginServerIP = ServerIP;
            }
        }

        /// <summary>
        /// identifier for the equipment 
        /// </summary>
        public string EquipmentID
        {
            get;
            set;
        }

        /// <summary>
        /// line no
        /// </summary>
        public string Line
        {
            get;
            set;
        }
        public string ModelID
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        public string CusLibVersion
        {
            get;
            set;
        }

        public string ServerName
        {
            get;
            set;
        }
        /// <summary>
        /// 서버 IP 주소(AgentInfo.IP)
        /// </summary>
        public string ServerIP
        {
            get;
            set;
        }

        /// <summary>
        /// BRILELIN Log File Path
        /// </summary>
        public string LogPath
        {
            get;
            set;
        }

        /// <summary>
        /// log File Path Create Style 
        /// </summary>
        public string LogStyle
        {
            get;
            set;
        }

        /// <summary>
        /// log box day  
        /// </summary>
        public int LogBackupDays
        {
            get;
            set;
        }
       
        /// <summary>
        /// 설명
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// 수정한 사용자 ID
        /// </summary>
        public string Modifier
        {
            get;
            set;
        }

        /// <summary>
        /// 등록 또는 수정된 시간
        /// </summary>
        public DateTime DateTime
        {
            get;
            set;
        }

        /// <summary>
        /// 현재 실행 중인 버전
        /// </summary>
        public string RunningVersion
        {
            get;
            set;
        }

        /// <summary>
        /// brilelin 서버에서 설정한 설비 brilelin IP 정보 변경 기능 지원시 원 IP 정보 보관 필요
        /// *변경 하고자 하는 IP 정보가 DB에 등록된 정보와 다른 경우 UI처리
        /// *macaddress(여기에서 변경 가능)가 brilelin server 변경 실패시 원래 정보로 복귀 시킴
        /// 설정시 eis의 IP 정보(eqip 정보)와 eas IP정보가 같다면 brilelin IP변경 하지 않도록 처리함
        /// </summary>
        public string OriginServerIP
        {
            get;
            set;
        }

        protected override object GetData(params KV[] args)
        {
            return GetData<Equipment>(args);
        }

        protected override object GetDataList()
        {
            return GetDataList<Equipment>();
        }

        protected override object GetDataList(params KV[] args)
        {
            return GetDataList<Equipment>(args);
        }

        protected override int DeleteData(object obj)
        {
            return DeleteData<Equipment>((Equipment)obj);
        }

        protected override int DeleteData(params KV[] args)
        {
            return DeleteData<Equipment>(args);
        }

        protected override int SetData(object obj)
        {
            return SeData<Equipment>((Equipment)obj);
        }
        protected override string[] DB_Keys
        {
            // EquipmentID alone identifies a row. Saves and deletes match on this column only, so
            // two records with the same ID overwrite each other.
            get { return new string[] { "EquipmentID" }; }
        }
        protected override object Create(DataRow row)
        {
            return new Equipment(row);
        }
        protected override object Create()
        {
            return new Equipment();
        }
    }
}
