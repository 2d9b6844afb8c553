/*
 * Builds equipment model records from DB rows and forwards each baseModel data operation to the
 * generic helper typed as EquipmentModel. Create supplies instances, empty or filled from a row,
 * and DB_Keys names ModelID as the only key column.
 */
namespace BRILELIN.Data.Model
{
    using System;
    using System.Data;

    /// <summary>
    /// Maps to the EquipmentModel table (the columns of DataEntity.EquipmentModel), keyed by ModelID.
    /// </summary>
    [Serializable]
    public class EquipmentModel : baseModel
    {
        public EquipmentModel()
        {
        }

        /// <summary>
        /// Null columns read as empty strings, since DBNull's ToString is empty; Picture becomes
        /// null for DBNull because DBNull is not a byte array.
        /// </summary>
        public EquipmentModel(DataRow row)
        {
            this.ModelID     = row["ModelID"].ToString();
            this.Maker       = row["Maker"].ToString();
            this.Model       = row["Model"].ToString();
            this.Picture     = row["Picture"] as byte[];
            this.Description = row["Description"].ToString();
            this.Modifier    = row["Modifier"].ToString();

            DateTime dt;
            // An empty or unparsable DateTime column falls back to the current local time.
            if (DateTime.TryParse(row["DateTime"].ToString(), out dt))
            {
                this.DateTime = dt;
            }
            else
            {
                this.DateTime = DateTime.Now;
            }
        }

        public string ModelID { get; set; }
        public string Maker { get; set; }
        public string Model { get; set; }
        public byte[] Picture { get; set; }
        public string Description { get; set; }
        public DateTime DateTime { get; set; }
        public string Modifier { get; set; }

        protected override object GetData(params KV[] args) => GetData<EquipmentModel>(args);
        protected override object GetDataList() => GetDataList<EquipmentModel>();
        protected override object GetDataList(params KV[] args) => GetDataList<EquipmentModel>(args);
        protected override int DeleteData(object obj) => DeleteData<EquipmentModel>((EquipmentModel)obj);
        protected override int DeleteData(params KV[] args) => DeleteData<EquipmentModel>(args);
        protected override int SetData(object obj) => SeData<EquipmentModel>((EquipmentModel)obj);

        /// <summary>
        /// A new one-element array on each read.
        /// </summary>
        protected override string[] DB_Keys => new string[] { "ModelID" };

        protected override object Create(DataRow row)
        {
            return new EquipmentModel(row);
        }

        protected override object Create()
        {
            return new EquipmentModel();
        }
    }
}
