using System;
using System.Linq;

namespace SELTEVIA.MelsecQ.Model
{
    /// <summary>
    /// The word twin of BIT_ITEM: keeps a polled word tag and reports it when its bytes change.
    /// </summary>
    [Serializable()]
    class WORD_ITEM
    {
        private WordTag tag;
        private byte[] prevBytes;

        public WORD_ITEM(WordTag tag)
        {
            this.tag = tag;
        }

        public WordTag Update(byte[] data, bool useEvent)
        {
            bool changed = prevBytes == null || !prevBytes.SequenceEqual(data);
            this.prevBytes = data;
            this.tag.UpdateValue(data);
            return changed ? this.tag : null;
        }

        public int Size { get { return this.tag.Size; } }
    }
}
