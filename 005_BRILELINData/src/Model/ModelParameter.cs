/*
 * Holds one named parameter value of an equipment model, with description, modifier and change
 * time. The default constructor sets every string to "" and the time to now; the DataRow
 * constructor fills the same properties from matching columns. The overrides pass the
 * ModelParameter type to baseModel's generic data helpers, keyed by model ID and name.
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
    public class ModelParameter : baseModel
    {
        public ModelParameter()
        {
            this.ModelID = "";
            this.Name = "";
            this.Value = "";
            this.Description = "";
            this.Modifier = "";
            // Stamps the creation time; a caller that saves without updating it records when the
            // object was built.
            this.DateTime = DateTime.Now;
        }
        public ModelParameter(DataRow row)
        {
            this.ModelID = row["ModelID"].ToString();
            this.Name = row["Name"].ToString();
            this.Value = row["Value"].ToString();
            this.Description = row["Description"].ToString();
            this.Modifier = row["Modifier"].ToString();
         
            // A direct cast, so DBNull in this column throws InvalidCastException, while DBNull in
            // the string columns above becomes "".
            this.DateTime = (DateTime)row["DateTime"];
        }
        /// <summary>
        /// ModelId
        /// </summary>
        public string ModelID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }

        public string Modifier
        {
            get;
            set;
        }

        public DateTime DateTime
        {
            get;
            set;
        }
        protected override object GetData(params KV[] args)
        {
            return GetData<ModelParameter>(args);
        }

        protected override object GetDataList()
        {
            return GetDataList<ModelParameter>();
        }

        protected override object GetDataList(params KV[] args)
        {
            return GetDataList<ModelParameter>(args);
        }

        protected override int DeleteData(object obj)
        {
            return DeleteData<ModelParameter>((ModelParameter)obj);
        }

        protected override int DeleteData(params KV[] args)
        {
            return DeleteData<ModelParameter>(args);
        }

        protected override int SetData(object obj)
        {
            return SeData<ModelParameter>((ModelParameter)obj);
        }
        protected override string[] DB_Keys
        {
            // Within one model a name identifies the parameter; the same name may repeat across
            // models.
            get { return new string[] { "ModelID", "Name" }; }
        }
        protected override object Create(DataRow row)
        {
            return new ModelParameter(row);
        }
        protected override object Create()
        {
            return new ModelParameter();
        }
    }
}
