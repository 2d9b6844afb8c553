/*
 * Holds one GEM parameter record for a model: a binary GEMObject payload with the model ID, GEM
 * setting ID, modifier, description and change time. Backing fields default to empty strings and
 * the creation time, but GEMObject starts null until set or loaded. The DataRow constructor reads
 * columns named like the properties, and the overrides route every data operation through
 * baseModel's generic helpers with the GEMParameter type.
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
    public class GEMParameter : baseModel 
    {
        private string modelID = string.Empty;
        /// <summary>
        /// No initializer, so a default-constructed record carries a null payload.
        /// </summary>
        private byte[] gemObject;
        private DateTime dateTime = DateTime.Now;
        private string modifier = string.Empty;
        private string description = string.Empty;
        private string gemSettingID = string.Empty;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public GEMParameter()
        {
        }

        public GEMParameter(DataRow row)
        {
            this.ModelID      = row["ModelID"].ToString();
            // A direct cast: the column must hold a byte array, and a DBNull value throws
            // InvalidCastException.
            this.GEMObject    = (Byte[])row["GEMObject"];
            this.Modifier     = row["Modifier"].ToString();
            this.Description  = row["Description"].ToString();
            this.GemSettingID = row["GemSettingID"].ToString();

            // Also cast directly, so a DBNull time throws; there is no fallback to the current
            // time as in EquipmentModelDetails.
            this.DateTime     = (DateTime)row["DateTime"];
        }

        /// <summary>
        /// identifier for the equipment 
        /// </summary>
        public string ModelID
        {
            get { return modelID; }
            set { modelID = value; }
        }

        public byte[] GEMObject
        {
            get { return gemObject; }
            // The setter keeps the given array reference as is; it makes no copy.
            set { gemObject = value; }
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
        /// 설명
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public string GemSettingID
        {
            get { return gemSettingID; }
            set { gemSettingID = value; }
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
            return GetData<GEMParameter>(args);
        }

        protected override object GetDataList()
        {
            return GetDataList<GEMParameter>();
        }

        protected override object GetDataList(params KV[] args)
        {
            return GetDataList<GEMParameter>(args);
        }

        protected override int DeleteData(object obj)
        {
            return DeleteData<GEMParameter>((GEMParameter)obj);
        }

        protected override int DeleteData(params KV[] args)
        {
            return DeleteData<GEMParameter>(args);
        }

        protected override int SetData(object obj)
        {
            return SeData<GEMParameter>((GEMParameter)obj);
        }
        protected override string[] DB_Keys
        {
            // One payload per model and GEM setting ID pair; the same model can hold several
            // payloads under different setting IDs.
            get { return new string[] { "ModelID", "GemSettingID" }; }
        }
        protected override object Create(DataRow row)
        {
            return new GEMParameter(row);
        }
        protected override object Create()
        {
            return new GEMParameter();
        }
    }
}
