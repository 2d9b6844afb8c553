/*
 * Holds one named parameter value for a single piece of equipment, with description, modifier and
 * change time. Fields start as empty strings and the creation time, so a default-constructed
 * object has no null strings. The DataRow constructor fills it from columns with the property
 * names, and the overrides hand the Parameter type to baseModel's generic data helpers, keyed by
 * equipment ID and name.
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
    public class Parameter : baseModel 
    {
        private string equipmentID = string.Empty;
        private string name = string.Empty;
        private string value = string.Empty;
        private string description = string.Empty;
        /// <summary>
        /// Set when the object is built, so a new record's time is its creation time until changed.
        /// </summary>
        private DateTime dateTime = DateTime.Now;
        private string modifier = string.Empty;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Parameter()
        {
        }

        public Parameter(DataRow row)
        {
            this.EquipmentID = row["EquipmentID"].ToString();
            this.Name        = row["Name"].ToString();
            this.Value       = row["Value"].ToString();
            this.Description = row["Description"].ToString();
            this.Modifier    = row["Modifier"].ToString();
            // A direct cast: DBNull here throws InvalidCastException, unlike the string columns,
            // which turn DBNull into "".
            this.DateTime    = (DateTime)row["DateTime"];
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
        /// name
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Value
        {
            // In the getter value is the field; the setter must write this.value because its
            // implicit value parameter hides the field.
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
        /// 수정한 사용자 ID
        /// </summary>
        public string Modifier
        {
            get { return modifier; }
            set { modifier = value; }
        }

        /// <summary>
        /// 등록 또는 수정된 시간
        /// </summary>
        public DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        protected override object GetData(params KV[] args)
        {
            return GetData<Parameter>(args);
        }

        protected override object GetDataList()
        {
            return GetDataList<Parameter>();
        }

        protected override object GetDataList(params KV[] args)
        {
            return GetDataList<Parameter>(args);
        }

        protected override int DeleteData(object obj)
        {
            return DeleteData<Parameter>((Parameter)obj);
        }

        protected override int DeleteData(params KV[] args)
        {
            return DeleteData<Parameter>(args);
        }

        protected override int SetData(object obj)
        {
            return SeData<Parameter>((Parameter)obj);
        }
        protected override string[] DB_Keys
        {
            // The same name may appear under different equipment; within one EquipmentID it
            // identifies the row.
            get { return new string[] { "EquipmentID", "Name" }; }
        }
        protected override object Create(DataRow row)
        {
            return new Parameter(row);
        }
        protected override object Create()
        {
            // Gives the base a blank Parameter carrying the field defaults above.
            return new Parameter();
        }
    }
}
