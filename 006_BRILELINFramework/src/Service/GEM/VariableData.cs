#region

using System;
using SELTEVIA.Hsms.SECSII;

#endregion

namespace BRILELIN.Framework.Service.GEM
{
    /// <summary>
    /// Serializable, so Data must hold a serializable SecsItem too, or serializing an instance
    /// fails.
    /// </summary>
    [Serializable]
    public class VariableData
    {
        #region Property

        /// <summary>
        ///     Variable ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        ///     Variable Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Variable Data
        /// </summary>
        public SecsItem Data { get; set; }

        /// <summary>
        ///     Double Type Data
        /// </summary>
        public double DoubleVal
        {
            // The typed readers convert on every access and assume Data is set. A null Data fails
            // here, not in the constructor.
            get { return Data.Value.ToDouble(); }
        }

        /// <summary>
        ///     Int32 Type Data
        /// </summary>
        public int IntVal
        {
            get { return Data.Value.ToInt(); }
        }

        /// <summary>
        ///     String Type Data
        /// </summary>
        public string StrVal
        {
            get { return Data.Value.ToStr(); }
        }

        /// <summary>
        ///     ACK Type Data
        /// </summary>
        public bool IsZeroVal
        {
            get { return Data.Value.IsAck(); }
        }

        /// <summary>
        ///     Related Report ID
        /// </summary>
        public string RPTID { get; set; }

        #endregion

        /// <summary>
        /// No argument is checked, so a null data only shows up once a typed reader is used.
        /// </summary>
        public VariableData(string id, string name, string reportId, SecsItem data)
        {
            ID = id;
            Name = name;
            Data = data;
            RPTID = reportId;
        }
    }
}
