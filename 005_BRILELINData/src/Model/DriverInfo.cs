/*
 * Holds one driver-info record (model ID, version, driver file name, a comma-joined parameter list
 * and a description) and plugs it into baseModel by overriding its data hooks with
 * DriverInfo-typed calls. A record is built either empty, with every string set to "", or from a
 * DataRow whose columns carry the property names. MakeParamInfo and ParseParamInfo convert between
 * a list of parameter entries and the single ParameterInfo string.
 */
namespace BRILELIN.Data.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Reflection;
    using System.Text;

    using BRILELIN.Data.Model.Handler;

    /// <summary>
    /// Excel의 이름과 Database Table의 이름을 동일하게 맞추어야 함.
    /// </summary>
    [Serializable]
    public class DriverInfo : baseModel
    {

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DriverInfo()
        {
            this.ModelID            = "";
            this.Version            = "";
            this.DriverFileName     = "";
            this.ParameterInfo      = "";
            this.Description        = "";
        }
        public DriverInfo(DataRow row)
        {
            // Every column is read with ToString, so a DBNull value becomes an empty string, while
            // a missing column throws.
            this.ModelID        = row["ModelID"].ToString();
            this.Version        = row["Version"].ToString();
            this.DriverFileName = row["DriverFileName"].ToString();
            this.ParameterInfo  = row["ParameterInfo"].ToString();
            this.Description    = row["Description"].ToString();
        }

        /// <summary>
        /// Appends a comma after every entry, trailing one included, so {"a","b"} becomes "a,b,"
        /// and an empty array gives "".
        /// </summary>
        public static string MakeParamInfo(string[] paramInfoList)
        {
            StringBuilder sb = new StringBuilder();

            foreach (string param in paramInfoList)
            {
                sb.Append(param);
                sb.Append(",");
            }
            return sb.ToString();
        }

        public static List<string> ParseParamInfo( string paramInfoListString )
        {
            List<string> paramInfoList = new List<string>();

            // RemoveEmptyEntries drops the trailing empty piece left by MakeParamInfo and any
            // empty gaps, so "a,,b," yields ["a","b"]; an entry that itself contained a comma
            // comes back split in two, and empty entries are lost.
            string[] infoList = paramInfoListString.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
            foreach (string info in infoList)
            {
                paramInfoList.Add(info);
            }

            return paramInfoList;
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
        public string DriverFileName
        {
            get;
            set;
        }
        public string ParameterInfo
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
        protected override object GetData(params KV[] args)
        {
            return GetData<DriverInfo>(args);
        }

        protected override object GetDataList()
        {
            return GetDataList<DriverInfo>();
        }

        protected override object GetDataList(params KV[] args)
        {
            return GetDataList < DriverInfo>(args);
        }

        protected override int DeleteData(object obj)
        {
            return DeleteData<DriverInfo>((DriverInfo)obj);
        }

        protected override int DeleteData(params KV[] args)
        {
            return DeleteData<DriverInfo>(args);
        }

        protected override int SetData(object obj)
        {
            return SeData<DriverInfo>((DriverInfo)obj);
        }
        protected override string[] DB_Keys
        {
            // The record is identified by the three columns together, so one model and version can
            // have several rows that differ by driver file name.
            get { return new string[] { "ModelID", "Version", "DriverFileName" }; }
        }
        protected override object Create(DataRow row)
        {
            return new DriverInfo(row);
        }
        protected override object Create()
        {
            return new DriverInfo();
        }
    }
}
