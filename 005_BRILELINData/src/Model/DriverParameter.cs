/*
 * Holds one driver parameter for a piece of equipment: the equipment and driver it belongs to, the
 * driver file, a name/value pair, a description, the time and user of the last change, and a GEM
 * setting ID. Backing fields start as empty strings and the current time, so the default
 * constructor yields a record with no null strings. The DataRow constructor fills it from columns
 * named like the properties, and the overrides pass the DriverParameter type to baseModel's
 * generic helpers.
 */
namespace BRILELIN.Data.Model
{
    using System;
    using System.ComponentModel;
    using System.Data;

    /// <summary>
    /// Excel의 이름과 Database Table의 이름을 동일하게 맞추어야 함.
    /// </summary>
    [Serializable]
    public class DriverParameter : baseModel 
    {
        private string equipmentID = string.Empty;
        private string driverName = string.Empty;
        private string driverFileName = string.Empty;
        private string name = string.Empty;
        private string value = string.Empty;
        private string description = string.Empty;
        /// <summary>
        /// Captured when the object is created, not when it is saved, unless DateTime is set again
        /// before saving.
        /// </summary>
        private DateTime dateTime = DateTime.Now;
        private string modifier = string.Empty;
        private string gemSettingID = string.Empty;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DriverParameter()
        {
        }

        public DriverParameter(DataRow row)
        {
            this.EquipmentID   = row["EquipmentID"].ToString();
            this.DriverName    = row["DriverName"].ToString();
            this.DriverFileName= row["DriverFileName"].ToString();
            this.Name          = row["Name"].ToString();
            this.Value         = row["Value"].ToString();
            this.Description   = row["Description"].ToString();
            // A direct cast, so a DBNull or non-DateTime value in this column throws
            // InvalidCastException instead of falling back to a default.
            this.DateTime      = (DateTime)row["DateTime"];
            this.Modifier      = row["Modifier"].ToString();
            this.GemSettingID  = row["GemSettingID"].ToString();
        }

        /// <summary>
        /// identifier for the equipment 
        /// </summary>
        public string EquipmentID
        {
            get { return equipmentID; }
            set { equipmentID = value; }
        }

        /// <summary>
        /// driver name
        /// </summary>
        public string DriverName
        {
            get { return driverName; }
            set { driverName = value; }
        }

        public string DriverFileName
        {
            get { return driverFileName; }
            set { driverFileName = value; }
        }

        /// <summary>
        /// name
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Value
        {
            // The getter has no implicit value parameter, so value here is the field; the setter
            // needs this.value because its own value parameter hides the field.
            get { return value; }
            set { this.value = value; }
        }
        /// <summary>
        /// 설명
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// 등록 또는 수정된 시간
        /// </summary>
        public DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        /// <summary>
        /// 수정한 사용자 ID
        /// </summary>
        public string Modifier
        {
            get { return modifier; }
            set { modifier = value; }
        }
        public string GemSettingID
        {
            get { return gemSettingID; }
            set { gemSettingID = value; }
        }
        protected override object GetData(params KV[] args)
        {
            return GetData<DriverParameter>(args);
        }

        protected override object GetDataList()
        {
            return GetDataList<DriverParameter>();
        }

        protected override object GetDataList(params KV[] args)
        {
            return GetDataList<DriverParameter>(args);
        }

        protected override int DeleteData(object obj)
        {
            return DeleteData<DriverParameter>((DriverParameter)obj);
        }

        protected override int DeleteData(params KV[] args)
        {
            return DeleteData<DriverParameter>(args);
        }

        protected override int SetData(object obj)
        {
            return SeData<DriverParameter>((DriverParameter)obj);
        }
        protected override string[] DB_Keys
        {
            // Only these three columns form the key; DriverFileName and GemSettingID are left out
            // of it, and the names must match the property and column names.
            get { return new string[] { "EquipmentID", "DriverName", "Name" }; }
        }
        protected override object Create(DataRow row)
        {
            // Delegates to the DataRow constructor, so the same column rules apply, including the
            // throw on a missing column or a null DateTime.
            return new DriverParameter(row);
        }
        protected override object Create()
        {
            return new DriverParameter();
        }
    }
}
