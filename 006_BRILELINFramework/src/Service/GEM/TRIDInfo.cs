using System;
using System.Collections.Generic;

namespace BRILELIN.Framework.Service.GEM
{
    /// <summary>
    /// GEM trace (S2F23) definition: TRID, sampling period, total samples, group size and VIDs.
    /// </summary>
    [Serializable]
    public class TRIDInfo
    {
        public TRIDInfo()
        {
            this.VIDList = new List<string>();
        }

        public TRIDInfo(string trid, string samplingPeriod, int totalSample, int reportGroupSize, params string[] vids)
        {
            this.ID = trid;
            this.SamplingPeriod = samplingPeriod;
            this.TotalSample = totalSample;
            this.ReportGroupSize = reportGroupSize;
            this.Use = true;
            this.VIDList = new List<string>(vids);
        }

        public string ID { get; set; }
        public List<string> VIDList { get; private set; }
        public string SamplingPeriod { get; set; }
        public int TotalSample { get; set; }
        public int ReportGroupSize { get; set; }
        public bool Use { get; set; }
    }

    /// <summary>
    /// One S6F1 trace report: TRID, sample number, sample time and the named values.
    /// </summary>
    [Serializable]
    public class TraceData
    {
        public string TRID { get; set; }
        public int SamplingNo { get; set; }
        public string STIME { get; set; }
        public List<VariableData> DataList { get; set; }
    }
}
