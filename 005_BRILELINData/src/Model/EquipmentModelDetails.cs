/*
 * Holds one equipment model version record: model ID, version, description, modifier, a lock state
 * string and the change time. Unlike the other models, its DataRow constructor tolerates a bad or
 * missing date by falling back to the current time. The overrides hand the EquipmentModelDetails
 * type to baseModel's generic data helpers, keyed by model and version.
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
    public class EquipmentModelDetails : baseModel
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public EquipmentModelDetails()
        {
        }
        public EquipmentModelDetails(DataRow row)
        {
            // String columns go through ToString, so DBNull becomes "" and only a missing column
            // throws.
            this.ModelID     = row["ModelID"].ToString();
            this.Version     = row["Version"].ToString();
            this.Description = row["Description"].ToString();
            this.Modifier    = row["Modifier"].ToString();
            this.LockState   = row["LockState"].ToString();


            DateTime dt;
            // The value is round-tripped through its string form and parsed with the current
            // culture, so DBNull (an empty string) or unparsable text fails the parse instead of
            // throwing.
            if(DateTime.TryParse(row["DateTime"].ToString(),out dt))
            {
                this.DateTime = dt;
            }
            else
            {
                // Falling back to now means a record with no stored time looks freshly modified
                // after loading.
                this.DateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// identifier for the equipment 
        /// </summary>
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
        /// 수정된 지를 나타내는 LOCK
        /// </summary>
        public string LockState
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

        protected override object GetData(params KV[] args)
        {
            return GetData<EquipmentModelDetails>(args);
        }

        protected override object GetDataList()
        {
            return GetDataList<EquipmentModelDetails>();
        }

        protected override object GetDataList(params KV[] args)
        {
            return GetDataList < EquipmentModelDetails>(args);
        }

        protected override int DeleteData(object obj)
        {
            return DeleteData<EquipmentModelDetails>((EquipmentModelDetails)obj);
        }

        protected override int DeleteData(params KV[] args)
        {
            return DeleteData<EquipmentModelDetails>(args);
        }

        protected override int SetData(object obj)
        {
            return SeData<EquipmentModelDetails>((EquipmentModelDetails)obj);
        }
        protected override string[] DB_Keys
        {
            // Each model and version pair is one record, so one model can hold many versions.
            get { return new string[] { "ModelID", "Version" }; }
        }
        protected override object Create(DataRow row)
        {
            return new EquipmentModelDetails(row);
        }
        protected override object Create()
        {
            // The default constructor sets nothing, so this instance has null strings and
            // DateTime.MinValue as its time, unlike the DataRow path.
            return new EquipmentModelDetails();
        }
    }
}
