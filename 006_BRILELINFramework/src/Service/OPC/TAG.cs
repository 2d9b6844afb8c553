using System;

namespace BRILELIN.Framework.Service.OPC
{
    /// <summary>
    /// One OPC tag value; an array value is held as raw bytes.
    /// </summary>
    [Serializable]
    public class TAG
    {
        public bool IsArrayValue { get; set; }
        public object Value { get; set; }
    }
}
