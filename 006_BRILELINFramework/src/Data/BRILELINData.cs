/*
 * A string-keyed dictionary of message values. The copy constructor treats a null source as empty,
 * and the protected constructor lets binary serialization rebuild it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRILELIN.Framework.Data
{
    /// <summary>
    /// Body of a BRILELINMessage: named values.
    /// </summary>
    [Serializable]
    public class BRILELINData : Dictionary<string, object>
    {
        public BRILELINData() { }

        public BRILELINData(BRILELINData data) : base(data ?? new BRILELINData()) { }

        protected BRILELINData(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
