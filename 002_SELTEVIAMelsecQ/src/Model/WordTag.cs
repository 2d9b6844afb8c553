/*
 * A tag on a word device whose value is a TagValue of some format. Byte updates go to the value
 * unchanged, and strings are packed into Size * 2 ASCII bytes. Int updates are range-checked per
 * format, then converted to two or four bytes. Uint updates instead replace the value object with
 * a new one of the format's type.
 */
using System;
using System.Linq;
using SELTEVIA.IO.MelsecQ.Utils;

namespace SELTEVIA.MelsecQ.Model
{
    [Serializable]
    public class WordTag : TagBase
    {
        public WordTag()
        {           
        }

        public WordTag(string tagName, string address, DEVICE deviceType, TagValue value, bool isOwnerTag = false, bool isPolling = false )
        {
            // The address is parsed as hex with no blank check, unlike BitTag, so an empty string
            // throws.
            AddressDec = Convert.ToInt32(address, 16);
            DeviceType = deviceType;
            // DataFormat is set before Size, so the value's own Size replaces whatever size the
            // format setter chose.
            DataFormat = value.Format;
            IsReplyBit = false;
            
            Name = tagName;
            Values = value;
            Size = value.Size;
            this.IsOwnerTag = isOwnerTag;
            this.IsPolling = isPolling;
        }

        protected override void UpdateBytes(byte[] value)
        {
            Values.UpdateValue(value);
        }

        protected override void UpdateString(string value)
        {
            // Size counts words, so a 4-word tag gets an 8-byte buffer.
            Values.UpdateValue(McConverter.To4ASCIIBytesFillSpace(value, Size * 2));
        }

        protected override void UpdateInt(int value)
        {
            switch (DataFormat)
            {
                case eDataFormat.U2:
                    // The check runs on the int before the cast, so out-of-range input is rejected
                    // instead of wrapping, e.g. 70000 would otherwise become 4464.
                    Verify.IsRangeIn(value, ushort.MinValue, ushort.MaxValue, "Range Over");
                    Values.UpdateValue(McConverter.To2Bytes((ushort)value));
                    break;
                case eDataFormat.I2:
                    // Only values from -32768 to 32767 pass.
                    Verify.IsRangeIn(value, short.MinValue, short.MaxValue, "Range Over");
                    Values.UpdateValue(McConverter.To2Bytes((short)value));
                    break;
                case eDataFormat.U4:
                    // The lower bound of 0 rejects negatives. An int cannot exceed int.MaxValue,
                    // so a U4 set this way tops out at 2147483647.
                    Verify.IsRangeIn(value, 0, int.MaxValue, "Range Over");
                    Values.UpdateValue(McConverter.To4Bytes((uint)value));
                    break;
                case eDataFormat.I4:
                    // Every int lies in this range, so for I4 the check always passes.
                    Verify.IsRangeIn(value, int.MinValue, int.MaxValue , "Range Over"); 
                    Values.UpdateValue(McConverter.To4Bytes(value));
                    break;               
                // BCD, BIN, BIT and the combined formats do nothing here.
                default:
                    break;
            }
        }

        protected override void UpdateUint(uint value)
        {
           
            // Each case builds a new TagValue, so anything still holding the old Values object
            // keeps the old value.
            switch (DataFormat)
            {
                case eDataFormat.U2:
                    Verify.IsRangeIn(value, ushort.MinValue, ushort.MaxValue, "Range Over");
                    Values = new U2TagValue((ushort)value);
                    break;
                case eDataFormat.I2:
                    // Only U2 is range-checked; here the cast wraps, so 40000 becomes -25536.
                    Values = new I2TagValue((short)value);
                    break;
                case eDataFormat.U4:
                    Values = new U4TagValue((uint)value);
                    break;
                case eDataFormat.I4:
                    // Values above int.MaxValue turn negative through this cast.
                    Values = new I4TagValue((int)value);
                    break;
                case eDataFormat.BCD:
                    // BCD and BIN pass the tag's Size along with the number.
                    Values = new BCDTagValue((int)value, Size);
                    break;
                case eDataFormat.U2 | eDataFormat.I4: 
                case eDataFormat.I2 | eDataFormat.I4:      
                case eDataFormat.BIT:
                    break;
                case eDataFormat.BIN:
                    Values = new BINTagValue((int)value, Size);
                    break;
                default:
                    break;
            }
        }

        protected override string LogString(bool reuslt, int itemLen, bool isMcMessage)
        {
            // An itemLen of 0 falls back to the length of the full name.
            itemLen = itemLen.Equals(0) ? Name.Length : itemLen;
            
            // The message form shows only the part of the name after the last dot, padded on the
            // left to itemLen, so "Line.Speed" shows as "Speed".
            if (!isMcMessage)
                return String.Format("{0} | [{1}] {2},\t{3},\t{4},\t{5}", 
                    reuslt ? "Success" : "Failure", DeviceType, AddressHex, DataFormat, Size, Values.StringVal);
            else
                return String.Format("\t\t[{0}] {1},\t{2},\t{3} | {4},\t{5}",
                    DeviceType, AddressHex, DataFormat, Size, Name.Split('.').Last().PadLeft(itemLen), Values.StringVal);
                            
        }

        /// <summary>
        /// Hides the base property but reads and writes the same storage.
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
