/*
 * Serializable tag value for ASCII text; passes text and size to TagValue.
 */
using System;

namespace SELTEVIA.MelsecQ.Model
{
    [Serializable]
    public class ASCIITagValue : TagValue
    {
        public ASCIITagValue(string value, int size) : base(value, size)
        {
        }
    }
}
