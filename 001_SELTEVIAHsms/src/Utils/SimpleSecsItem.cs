using System;
using SELTEVIA.Hsms.SECSII;

namespace SELTEVIA.Hsms.Utils
{
    /// <summary>
    /// One item of a SimpleSecsMessage in flat order; a list is followed by its Count children.
    /// </summary>
    [Serializable]
    public class SimpleSecsItem
    {
        public ItemFormatCode FormatCode { get; set; }

        public int Count { get; set; }

        public ItemValue Value { get; set; }

        public SimpleSecsItem Clone()
        {
            return CopyUtil.DeepCopy<SimpleSecsItem>(this);
        }
    }
}
