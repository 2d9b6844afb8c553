/*
 * A one-point tag on the B device whose value is a BitTagValue. It fixes the format to BIT and the
 * size to 1, and routes boolean updates into that value.
 */
using System;

namespace SELTEVIA.MelsecQ.Model
{
    [Serializable]
    public class BitTag : TagBase
    {
        public BitTag()
        {
            
        }
         public BitTag(string tagName, bool value, string address, bool isOwnerTag = false, bool isPolling = false)
        {
            // An empty address gives -1; otherwise the string is read as hex, so "1A" gives 26.
            // The AddressDec setter then rewrites AddressHex, so -1 shows as "FFFFFFFF".
            AddressDec = address.Equals("") ? -1 : Convert.ToInt32(address, 16);
            DeviceType = DEVICE.B;
            DataFormat = eDataFormat.BIT;
            Size = 1;
            
            Name = tagName;
            Values = new BitTagValue(value);
            this.IsOwnerTag = isOwnerTag;
            this.IsPolling = isPolling;
        }
      
        protected override void UpdateBoolean(bool value)
        {
            Values.UpdateValue(value);
        }

        /// <summary>
        /// Produces, for example, "SUCCESS, name : 001A, value"; itemLen and isMcMessage are
        /// ignored.
        /// </summary>
        protected override string LogString(bool reuslt, int itemLen, bool isMcMessage)
        {
            return String.Format("{0},\t{1} : {2},\t{3}",
                reuslt ? "SUCCESS" : "FAILURE", Name, AddressHex, Values.StringVal);
        }

        /// <summary>
        /// Hides the base property with one that reads and writes the same base storage, so both
        /// views always agree.
        /// </summary>
        public new string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        public new TagValue Values
        {
            get
            {
                return base.Values;
            }
            set
            {
                base.Values = value;
            }
        }
    }
}
