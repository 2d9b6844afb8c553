/*
 * Tracks the previous and current value of one bit tag so that a poller can report only changes.
 * Update stores the new bit, pushes it into the tag, and returns the tag only when the value has
 * flipped. DeepCopy clones the item by binary serialization.
 */
using System;

namespace SELTEVIA.MelsecQ.Model
{
    [Serializable()]
    class BIT_ITEM
    {
        private BitTag tag;
        private bool prevBit;
        private bool currBit;

        public BIT_ITEM(BitTag tag)
        {
            this.tag = tag;
        }

        /// <summary>
        /// Both fields start false, so a first Update(true) returns the tag and a second
        /// Update(true) returns null. The tag is updated on every call, whether or not the value
        /// changed.
        /// </summary>
        public BitTag Update(bool bit)
        {
            this.prevBit = this.currBit;
            this.currBit = bit;
            bool changed = !this.prevBit.Equals(this.currBit);
            this.tag.UpdateValue(this.currBit);
            return changed ? this.tag : null;
        }

        public String ToLogString(String title)
        {
            // The output is the title, the name, ON or OF, and the hexadecimal address, in that
            // order.
            return String.Format("{3},{0},[ {1} ],{2} ", this.Name, this.currBit ? "ON" : "OF", this.tag.AddressHex, title);
        }
        #region " Properties "
        public bool IsMonitoring { get { return this.tag.IsPolling; } }
        public string AddressHex { get { return this.tag.AddressHex; } }
        public int Address { get { return this.tag.AddressDec; } }
        public string Name { get { return this.tag.Name; }
        }
        public eDataFormat Format { get { return eDataFormat.BIT; } }
        public bool Value { get { return this.currBit; } }
        #endregion
        private BitTag deepCopy()
        {
            using (var ms = new System.IO.MemoryStream())
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(ms, this.tag);
                ms.Seek(0, System.IO.SeekOrigin.Begin); // 스트림의 시작점으로 위치 조정
                return (BitTag)formatter.Deserialize(ms);
            }
        }
        public BIT_ITEM DeepCopy()
        {
            using (var ms = new System.IO.MemoryStream())
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Serializing the item also carries its tag along, so BitTag must be serializable
                // or BinaryFormatter throws SerializationException.
                formatter.Serialize(ms, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin); // 스트림의 시작점으로 위치 조정
                return (BIT_ITEM)formatter.Deserialize(ms);
            }
        }
    }
}
