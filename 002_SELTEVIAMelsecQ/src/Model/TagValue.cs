/*
 * Holds one PLC tag value as raw bytes plus a format, and reads it back as a bit, signed or
 * unsigned integer, scaled double, BCD digits, bits, ASCII text or a log string. The typed
 * subclasses build the bytes from a CLR value through the protected constructors, while the public
 * byte-array constructor and UpdateValue take bytes as they come from a read. UpdateValue reshapes
 * those bytes by format: ASCII byte pairs are swapped and control bytes become spaces, and BIN
 * bits and BCD digits are unpacked into side arrays and reversed. The getters go through Bytes,
 * which for BIT is rebuilt from bitValue rather than from the stored array.
 */
using SELTEVIA.IO.MelsecQ.Utils;
using SELTEVIA.MelsecQ.Melsec;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace SELTEVIA.MelsecQ.Model
{

    [Serializable]
    public class TagValue
    {
        #region [ Field .. ]

        /// <summary>
        /// Raw bytes, two per word; getters read them through Bytes, while ASCIIVal reads this
        /// field directly.
        /// </summary>
        private byte[] value;
        private bool bitValue;
        /// <summary>
        /// Length in words: value.Length / 2 for read bytes, 1 for two-byte values and 2 for
        /// four-byte ones; an odd byte count rounds down, e.g. 5 bytes give 2.
        /// </summary>
        private int size;

        private eDataFormat format;
        /// <summary>
        /// One bool per bit of the bytes, filled only for BIN format and null otherwise.
        /// </summary>
        private bool[] binaray;
        /// <summary>
        /// One digit per nibble, allocated only for BCD format; UpdateValue writes into it, so it
        /// must hold two entries per byte.
        /// </summary>
        private int[] bcd;
        /// <summary>
        /// Power of ten that DoubleVal divides by; 0 means no scaling.
        /// </summary>
        private int devision;

        #endregion

        #region [ protected . constructor .. ]

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="value"></param>
        /// <param name="format"></param>
        public TagValue(byte[] value, eDataFormat format)
        {
            this.format = format;
            // The array is kept by reference; for A format it is stored unswapped, because only
            // BIN and BCD go through UpdateValue here.
            this.value = value;
            this.size = value.Length / 2;
            // BIN and BCD tags take their bits or digits from the bytes, as a read fills them.
            if (format.Equals(eDataFormat.BCD)) bcd = new int[value.Length * 2];
            if (format.Equals(eDataFormat.BIN) || format.Equals(eDataFormat.BCD)) UpdateValue(value);
        }

        /// <summary>
        /// bit value constructor 
        /// </summary>
        /// <param name="value"></param>
        public TagValue(bool value)
        {
            this.format = eDataFormat.BIT;
            this.bitValue = value;
            this.size = 1;
            // True stores {0x10, 0x00}, the same pair Bytes returns for a BIT tag that is ON.
            this.value = !bitValue ? new byte[] { 0x00, 0x00 } :
                                     new byte[] { 0x10, 0x00 };
        }

        /// <summary>
        /// i2 constructor
        /// </summary>
        /// <param name="value"></param>
        protected TagValue(Int16 value)
        {
            Verify.IsRangeIn(value, Int16.MinValue, Int16.MaxValue, "Range Over");

            this.format = eDataFormat.I2;
            this.value = McConverter.To2Bytes(value);
            this.size = 1;
        }

        /// <summary>
        /// u2 constructor
        /// </summary>
        /// <param name="value"></param>
        protected TagValue(UInt16 value)
        {
            Verify.IsRangeIn(value, UInt16.MinValue, UInt16.MaxValue, "Range Over");

            this.format = eDataFormat.U2;
            this.value = McConverter.To2Bytes(value);
            this.size = 1;
        }

        /// <summary>
        /// int use format constructor
        /// </summary>
        /// <param name="value"></param>
        /// <param name="format"></param>
        /// <param name="size"></param>
        protected TagValue(int value , eDataFormat format, int size)
        {
            Verify.IsRangeIn(value, Int32.MinValue, Int32.MaxValue, "Range Over");

            this.format = format;
            // A size of 2 means two words and so four bytes; any other size gives two bytes.
            this.value = size.Equals(2) ? McConverter.To4Bytes(value) :
                                          McConverter.To2Bytes(value);

            this.size = size;
            switch (format)
            {
                case eDataFormat.BIN :

                    // BitArray counts from bit 0 of the first byte, and no reverse follows as it
                    // does in UpdateValue, so binaray[0] is the lowest bit of the first byte.
                    var bt = new BitArray(this.Bytes);
                    binaray = new bool[bt.Length];
                    bt.CopyTo(binaray, 0);
                    break;

                case eDataFormat.BCD :

                    // Four digits per word, e.g. size 2 gives 8 entries for its 4 bytes.
                    bcd = new int[size * 4];
                    int index = 0;
                    // Digits are taken low nibble first with no clamping or reverse, e.g. bytes
                    // {0x34, 0x12} give [4, 3, 2, 1].
                    foreach (var data in this.value)
                    {
                        // The low nibble of the byte is one digit, e.g. 0x47 gives 7.
                        bcd[index++] = data & 0x0F;
                        // The shift is applied before the mask, so this takes the high nibble of
                        // the byte, e.g. 0x47 gives 4.
                        bcd[index++] = data >> 4  & 0x0F;
                    }
                    
                    break;
            }
        }

        /// <summary>
        /// u4 constructor
        /// </summary>
        /// <param name="value"></param>
        protected TagValue(uint value)
        {
            Verify.IsRangeIn(value, uint.MinValue, uint.MaxValue, "Range Over");

            this.format = eDataFormat.U4;
            this.value = McConverter.To4Bytes(value);
            this.size = 2;
        }

        /// <summary>
        ///  constructor
        /// </summary>
        /// <param name="value"></param>
        /// <param name="size"></param>
        protected TagValue(string value, int size)
        {
            // Format must be A before UpdateValue runs, since that branch alone swaps the bytes
            // and stores them.
            this.format = eDataFormat.A;
            // Swapped per word the way UpdateValue swaps a read, so the text reads back as written.
            UpdateValue(McConverter.To4ASCIIBytesFillSpace(value, size * 2));
            this.size = size;
        }
        #endregion

        #region [ only use  packaging tag public function .. ]


        /// <summary>
        /// refill the byte value 
        /// </summary>
        /// <param name="value"></param>
        public void UpdateValue(byte[] value)
        { 
            // Text path: each byte pair is swapped and any byte below 0x20 becomes a space, e.g.
            // {0x42, 0x41, 0x00, 0x43} gives {0x41, 0x42, 0x43, 0x20}.
            if (format.Equals(eDataFormat.A))
            {
                var temp = new List<byte>();
                // Index moves by two on each pass, once in the body and once in the header, so the
                // length must be even; an odd length reads past the end and throws
                // IndexOutOfRangeException.
                for (int index = 0; index < value.Length; index++)
                {
                    temp.Add(value[index + 1]);
                    temp.Add(value[index++]);
                }

                this.value = temp.ConvertAll<byte>((a) => a >= 0x20 ? a : (byte)0x20).ToArray();
                // Returning here keeps the text bytes from the plain assignment below and leaves
                // bcd and binaray untouched.
                return;
            }

            // Stored as given, by reference, before the format branches unpack it.
            this.value = value;
            switch (format)
            {
                case eDataFormat.BIN:

                    var bt = new BitArray(this.Bytes);
                    // The array is sized to the bytes read, which may hold more words than the
                    // constructor's one or two.
                    binaray = new bool[bt.Length];
                    bt.CopyTo(binaray, 0);
                    // Reversed so the last byte's bit 7 comes first, e.g. {0x01, 0x00} sets only
                    // index 15 and logs as 0000000000000001.
                    Array.Reverse(binaray); 

                    break;

                case eDataFormat.BCD:

                    // Fills the bcd array allocated by the constructor, two entries per byte, so
                    // it must hold at least twice value.Length entries.
                    int index = 0;
                    foreach (var data in this.value)
                    {
                        int temp0 = data & 0x0F;
                        // No mask is needed here because data is a byte, so the shift leaves at
                        // most 0x0F.
                        int temp1 = data >> 4;

                        // A nibble above 9 is not a BCD digit and is clamped to 9, e.g. 0xAB gives
                        // 9 and 9.
                        bcd[index++] = temp0 > 0x09 ? 0x09 : temp0;
                        bcd[index++] = temp1 > 0x09 ? 0x09 : temp1; 
                    }

                    // Reversal puts the last byte's high digit first, e.g. {0x34, 0x12} gives [4,
                    // 3, 2, 1], then [1, 2, 3, 4], logged as 1-2-3-4.
                    Array.Reverse(bcd);
                    break;
            }
        }

        /// <summary>
        /// refill the bit value
        /// </summary>
        /// <param name="value"></param>
        public void UpdateValue(bool value)
        { 
            this.bitValue = value; 
            // For a BIT tag, Bytes ignores this array and rebuilds {0x10, 0x00} or {0x00, 0x00}
            // from bitValue, so the {0x01, 0x00} stored here shows only through ASCIIVal or on a
            // tag of another format.
            this.value = new byte[] { value ? (byte)0x01 : (byte)0x00 , 0x00};
        }

        /// <summary>
        /// make string for log
        /// </summary>
        /// <returns></returns>
        private string makeLog()
        {
            // Numeric formats read from offset 0 of Bytes, so I4 and U4 need at least four bytes.
            switch (format)
            {
                case eDataFormat.A:
                    return string.Format("'{0}'", McConverter.To4ASCII(value));
                case eDataFormat.U2:
                    return BitConverter.ToUInt16(this.Bytes, 0).ToString();
                case eDataFormat.I2:
                    return BitConverter.ToInt16(this.Bytes, 0).ToString();
                case eDataFormat.U4:
                    return BitConverter.ToUInt32(this.Bytes, 0).ToString();
                case eDataFormat.I4:
                    return BitConverter.ToInt32(this.Bytes, 0).ToString();
                case eDataFormat.BIT:
                    return !bitValue ? "OF" : "ON";
                case eDataFormat.BCD:
                    return string.Join("-", bcd);
                case eDataFormat.BIN:
                    return string.Join("", binaray.ToList().ConvertAll<string>((a) => a.Equals(true) ? "1" : "0").ToArray());
                default:
                    // Formats with no case here, HEX among them, give an empty string.
                    return "";
            }
        }
        #endregion

        #region [ property . . ]

        public eDataFormat Format
        {
            get { return this.format; }
        }


        public string StringVal
        {
            get { return this.makeLog(); }
        }

        public byte[] Bytes
        {
            get 
            {
                // BIT returns a new pair built from bitValue on each call.
                if (this.format.Equals(eDataFormat.BIT))
                {
                    return bitValue ? new byte[] { 0x10, 0x00 } :
                                      new byte[] { 0x00, 0x00 };
                }
                else
                {
                    // Other formats return the stored array itself, so a caller writing into it
                    // changes the tag.
                    return value;
                }
            }
        }

       

        public bool BitVal
        {
            get { return bitValue; }
        }

        public List<int> BCDVal
        {
            get 
            { 
                
                // Each entry is a whole byte of Bytes widened to int, e.g. {0x34, 0x12} gives [52,
                // 18]; the per-digit bcd array is reached only through StringVal.
                return Bytes.ToList().ConvertAll<int>(a => a).ToList();
            }
        }

        public List<bool> BinaryVal
        {
            // Gives a new list each call; for any format but BIN binaray is null and ToList throws
            // ArgumentNullException.
            get { return binaray.ToList(); }
        }

        public int Size 
        {
            get { return size; }
        }

        /// <summary>
        /// get Int value - use 2 byte or 4 byte value 
        /// </summary>
        public int IntVal
        {
            // BIT maps to 16 or 0. Otherwise exactly two bytes are read as a sign-extended Int16,
            // e.g. {0xFF, 0xFF} gives -1 on a little-endian machine. Any other length reads an
            // Int32 from the first four bytes and throws when there are fewer than four.
            get  
            {
              if(this.Format.Equals(eDataFormat.BIT))
                    return bitValue ? 0x0010 : 0x0000; 

              else return Bytes.Length.Equals(2) ? BitConverter.ToInt16(Bytes, 0) : BitConverter.ToInt32(Bytes, 0); 
            }
        }

        /// <summary>
        /// get UInt value - use 2 byte or 4 byte value 
        /// </summary>
        public uint UIntVal
        {
            get
            {
                if (this.Format.Equals(eDataFormat.BIT))
                    return bitValue ? 0x0010u : 0x0000u; 

                // Same split as IntVal but unsigned, e.g. {0xFF, 0xFF} gives 65535.
                return Bytes.Length.Equals(2) ? BitConverter.ToUInt16(Bytes, 0) : BitConverter.ToUInt32(Bytes, 0); 
            }
        }

        /// <summary>
        /// get Double value for All int value type
        /// </summary>
        public double DoubleVal
        {
            get
            {
                // Divisor is ten to the power Division: Division 2 pads "1" to "100", and Division
                // 0 gives 1. A Division below -1 makes PadRight throw ArgumentOutOfRangeException.
                var division = double.Parse("1".PadRight(this.Division + 1, '0'));
                if (this.Division > 0)
                {
                    // Scaling is done only for a positive Division, e.g. I2 -1234 with Division 2
                    // gives -12.34; a format not named in the switch leaves it and gets the
                    // unscaled value below.
                    switch (this.Format)
                    {
                        // These formats throw only when scaling is asked for; with Division 0 they
                        // fall through to the unscaled read below.
                        case eDataFormat.A:
                            throw new MelsecQException("A Type not support this funstion");
                        case eDataFormat.U2:
                        case eDataFormat.U4:
                            // Uint divided by double is computed in double, so the fraction is
                            // kept.
                            return this.UIntVal / division;
                        case eDataFormat.I2:
                        case eDataFormat.I4:
                            return this.IntVal / division;
                        case eDataFormat.BIT:
                            throw new MelsecQException("BIT Type not support this funstion");
                        case eDataFormat.BIN:
                            throw new MelsecQException("BIN Type not support this funstion");
                        case eDataFormat.BCD:
                            throw new MelsecQException("BCD Type not support this funstion");
                        case eDataFormat.HEX:
                            throw new MelsecQException("HEX Type not support this funstion");
                    }
                }

                // With no Division the value is read whole, signed for I2 and I4 and unsigned
                // otherwise, from two or four bytes.
                return this.Format.Equals(eDataFormat.I2) || this.Format.Equals(eDataFormat.I4) ? (double)this.IntVal : this.UIntVal;
            }
        }

        public string ASCIIVal
        {
            // Decodes the stored field, not Bytes, so a BIT tag shows what its constructor or
            // UpdateValue(bool) stored.
            get { return McConverter.To4ASCII(value); }
        }

        /// <summary>
        /// Set by the subclass constructors that take a division; DoubleVal reads it on every call.
        /// </summary>
        public int Division
        {
            get { return devision; }
            set { devision = value; }
        }

        #endregion
    }

    [Serializable]
    public class BCDTagValue : TagValue
    {   
        /// <summary>
        /// Size 2 packs the int into four bytes and any other size into two, with the digits
        /// unpacked once, low nibble first.
        /// </summary>
        public BCDTagValue(int value, int size) : base(value, eDataFormat.BCD, size)
        { 
        }
    }

    [Serializable]
    public class BINTagValue : TagValue
    {
        /// <summary>
        /// Size selects two or four bytes as for BCD, and the bits are unpacked without reversal.
        /// </summary>
        public BINTagValue(int value, int size) : base(value, eDataFormat.BIN, size)
        { 
        }
    }

    [Serializable]
    public class BitTagValue : TagValue
    {
        public BitTagValue(bool value) : base(value)
        { 
        }
    }

    [Serializable]
    public class I2TagValue : TagValue
    {
        /// <summary>
        /// The int is cast to Int16 first, keeping only the low 16 bits, e.g. 40000 becomes -25536.
        /// </summary>
        public I2TagValue(int value) : base((Int16)value)
        {
        }

        public I2TagValue(Int16 value, int division) : base(value)
        {
            this.Division = division;
        }
    }

    [Serializable]
    public class U2TagValue : TagValue
    {
        /// <summary>
        /// The cast keeps only the low 16 bits, e.g. 70000 becomes 4464.
        /// </summary>
        public U2TagValue(uint value) : base((UInt16)value)
        {

        }

        public U2TagValue(uint value, int division) : base((UInt16)value)
        {
            this.Division = division;
        }
    }

    [Serializable]
    public class I4TagValue : TagValue
    {
        /// <summary>
        /// I4 always spans two words, so it takes four bytes.
        /// </summary>
        public I4TagValue(int value) : base(value, eDataFormat.I4, 2)
        {
        }

        public I4TagValue(int value, int division) : base(value, eDataFormat.I4, 2)
        {
            this.Division = division;
        }
         
    }

    [Serializable]
    public class U4TagValue : TagValue
    {
        public U4TagValue(uint value) : base(value)
        {

        }
        public U4TagValue(uint value, int division) : base(value)
        {
            this.Division = division;

        }
    }
}
