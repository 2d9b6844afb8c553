/*
 * Holds one ECID entry: its ID and name, its current, minimum, maximum and default values as
 * strings, its unit, SECS data type and description. Both constructors default DataType to Ascii,
 * and the string constructor also uses the id as the name. DeepCopy returns a serialized copy that
 * shares no references with the original.
 */
using System;
using System.Text;

namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    public class ECIDInfo
    {
        public ECIDInfo()
        {
            DataType = eSECSDataType.Ascii;
        }

        public ECIDInfo(string ecid)
        {
            ID = ecid;
            Name = ecid;
            DataType = eSECSDataType.Ascii;
        }

        public string ID { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string MinimumValue { get; set; }
        public string MaximumValue { get; set; }
        public string DefaultValue { get; set; }
        public string Unit { get; set; }
        public eSECSDataType DataType { get; set; }
        public string Description { get; set; }

        public ECIDInfo DeepCopy()
        {
            return CopyUtil.DeepCopy<ECIDInfo>(this);
        }

    }
}
