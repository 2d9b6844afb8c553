/*
 * Base model for PLC tags as shown in a property grid: name, device, address, format, size,
 * polling flags and a TagValue. The address is kept both in decimal and as a hex string of at
 * least four digits, and each setter updates the other. The public UpdateValue overloads and
 * ToLogString forward to protected virtual hooks that do nothing here. As a result, a plain
 * TagBase ignores updates and logs an empty string until a subclass overrides those hooks.
 */
using SELTEVIA.MelsecQ;
using System;
using System.ComponentModel;

namespace SELTEVIA.MelsecQ.Model
{
    [Serializable]
    public class TagBase
    {
        /// <summary>
        /// The number of words the tag covers. It starts at 1, and the DataFormat setter resets it
        /// for some formats.
        /// </summary>
        private int size = 1;
        private eDataFormat dataFormat = eDataFormat.BIN;

        private int addressDec;
        private string addressHex = "";

        [Category("Base (Required)"), DisplayName("Name"), ReadOnly(false)]
        public string Name { get; set; }

        [ReadOnly(false), DisplayName(("IsOwnerTag")), Category("IO Required")]
        public bool IsOwnerTag { get; set; }
        
        [ReadOnly(true), DisplayName("AddressDec"), Category("Not used")]
        public int AddressDec
        {
            get { return addressDec; }
            // Keeps the hex form in step: 26 becomes "001A", and values above 0xFFFF get more
            // digits.
            set { addressDec = value; addressHex = value.ToString("X4"); }
        }

        [Category("IO Required"), ReadOnly(false), DisplayName("AddressHex")]
        public string AddressHex
        {
            get { return addressHex; }
            set
            {
                // This assignment is replaced at once by the AddressDec setter on the next line.
                // So "1a" ends up as "001A" and a blank string as "0000". A null value throws at
                // Trim.
                addressHex = value.Trim().Equals("") ? "0" : value;
                AddressDec = value.Trim().Equals("") ? 0 : Convert.ToInt32(value, 16);
            }
        }

        [ReadOnly(false), DisplayName("Device Type"), Category("IO Required")]
        public DEVICE DeviceType { get; set; }

        [DisplayName("Data Format"), ReadOnly(false), Category("IO Required")]
        public eDataFormat DataFormat
        {
            get
            {
                return dataFormat;
            }
            set
            {
                dataFormat = value;
                // Two-byte formats and BIT set the size to 1, and four-byte formats set it to 2.
                // The combined cases, BCD, BIN and any other value keep the current size, so set
                // Size after DataFormat when it must differ.
                switch (dataFormat)
                {
                    case eDataFormat.U2:
                        size = 1;
                        break;
                    case eDataFormat.I2:
                        size = 1;
                        break;
                    case eDataFormat.U4:
                        size = 2;
                        break;
                    case eDataFormat.I4:
                        size = 2;
                        break;
                    case eDataFormat.U2 | eDataFormat.I4:
                        break;
                    case eDataFormat.I2 | eDataFormat.I4:
                        break;
                    case eDataFormat.BIT:
                        size = 1;
                        break;
                }
            }
        }

        [Category("IO Required"), DisplayName("Size"), ReadOnly(false)]
        public int Size
        {
            get
            {
                return size;
            }
            // Zero or negative sizes are stored as given. TagGroup.UpdataData copies Size * 2
            // bytes for each tag.
            set
            {
                size = value;
            }
        }

        [ReadOnly(false), Category("IO Required"), DisplayName("IsPolling")]
        public bool IsPolling { get; set; }

        [ReadOnly(true), DisplayName("IsReplyBit"), Category("Not used")]
        public bool IsReplyBit { get; set; }

        [ReadOnly(false), Category("Optional"), DisplayName("Description")]
        public string Description { get; set; }

        [DisplayName("Values"), Category("Not used"), ReadOnly(true)]
        public TagValue Values
        {
            get; set;
        }

        protected virtual void UpdateBoolean(bool value) {  }
        protected virtual void UpdateBytes(byte[] value) {  }
        protected virtual void UpdateInt(int value) {  }
        protected virtual void UpdateString(string value) {  }
        protected virtual void UpdateUint(uint value) {  }
        protected virtual string LogString(bool reuslt, int itemLen, bool isMcMessage) { return ""; }

        /// <summary>
        /// Each overload only dispatches to its matching hook; no conversion between types happens
        /// here.
        /// </summary>
        public void UpdateValue(bool value)
        {
            UpdateBoolean(value);
        }

        public void UpdateValue(byte[] value)
        {
            UpdateBytes(value);
        }

        public void UpdateValue(int value)
        {
            UpdateInt(value);
        }

        public void UpdateValue(uint value)
        {
            UpdateUint(value);
        }

        public void UpdateValue(string value)
        {
            UpdateString(value);
        }

        /// <summary>
        /// itemLen and isMcMessage default to 0 and false for callers that pass only the result.
        /// </summary>
        public string ToLogString(bool result, int itemLen = 0 ,bool isMcMessage = false)
        {            
            return LogString(result, itemLen, isMcMessage);
        }
    }
}
