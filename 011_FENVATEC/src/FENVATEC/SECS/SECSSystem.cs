/*
 * Builds, encodes and decodes messages made of a ten-byte header and trees of typed data items.
 * Each SECSItem is either a list (L), whose children sit in Items, or a unit item, whose raw
 * big-endian bytes sit in ByteValue. Text enters through Value: SetUnitItemValue splits and
 * encodes it, and SetValueByte derives Length from the byte count. Bytes enter through Parse,
 * which reads a format byte and a length, then either child items or raw bytes. ToBytes writes the
 * same tree back out and ToString renders it indented. Format must be set before Value, because
 * encoding and decoding both switch on it.
 */
using System.Collections.Generic;
using System.Linq;
using Resources;
namespace FENVATEC.SECS
{
    #region SECSDriver
    public class SECSDriver
    {
        public SECSDriver()
        {

        }
    }
    #endregion
    #region SECSItem
    /// <summary>
    /// A data item that is also the list of its own children: the IList members forward to Items
    /// and keep each child's Parent pointing back here. Length counts units for unit items and
    /// children for L items.
    /// </summary>
    public class SECSItem:IList<SECSItem>
    {
        /// <summary>
        /// Decodes the first encoded item in value by parsing it under a throwaway wrapper, then
        /// returns the wrapper's children. The constructor runs Parse once, so the array holds the
        /// one item read from offset 0, partly filled if decoding failed, and bytes after that item
        /// are not read. A failure at this level is logged and gives null instead of an array.
        /// </summary>
        public static SECSItem[] CreateSECSItem(byte[] value)
        {
            try
            {
                SECSItem secsItem = new SECSItem(value);
                for(int i=0;i< secsItem.Items.Count; i++)
                {
                    // Parse attached each child to the wrapper through Add; clearing Parent here
                    // keeps the returned items from pointing at an object nobody else holds.
                    secsItem[i].Parent = null;
                }
                return secsItem.Items.ToArray();
            }
            catch (System.Exception ex)
            {
                XLogger.Instance.Fatal(ex, false);
                return null;
            }
        }
        #region property
        /// <summary>
        /// 아이템 형식
        /// </summary>
        public ItemFormat Format { get => format; set => format = value; }
        /// <summary>
        /// Raw encoded value of a unit item, without the format byte or length bytes. It stays null
        /// for L items and for Undefined ones, which the Value setter ignores.
        /// </summary>
        protected byte[] ByteValue { get => byteValue; set => byteValue = value; }
        /// <summary>
        /// 아이템 값
        /// - Binary, Bool 아닌 경우 ' ' 으로 Split
        /// </summary>
        public string Value { get => GetUnitItemValue(); set => SetUnitItemValue(value); }
        /// <summary>
        /// Item 길이에 대한 Byte 길이
        /// - 0, 1, 2 or 3
        /// </summary>
        protected int LengthByte { get => lengthByte; set => lengthByte = value; }
        /// <summary>
        /// 아이템 길이
        /// - 단위아이템일 경우 단위 갯수
        /// - 복합아이템일 경우 하위 아이템 갯수
        /// </summary>
        public int Length { get => length; protected set => length = value; }
        /// <summary>
        /// 수정 허용 여부
        /// </summary>
        public bool Fixed { get => @fixed; set => @fixed = value; }
        /// <summary>
        /// 자동 응답 여부
        /// </summary>
        public bool AutoReply { get => autoReply; set => autoReply = value; }
        public string Name { get => name; set => name = value; }
        public string Description { get => description; set => description = value; }
        /// <summary>
        /// Set by Add, Insert and the indexer setter, and cleared by Remove, RemoveAt and Clear;
        /// items returned by CreateSECSItem have it null.
        /// </summary>
        public object Parent { get => parent; set => parent = value; }
        /// <summary>
        /// Parse fills this only for L items, but ToBytes and ToString walk it for every format.
        /// </summary>
        public List<SECSItem> Items => items;
        #endregion
        #region field    
        /// <summary>
        /// Stays Undefined when Parse meets a format code that matches no ItemFormat member; such
        /// items print no value and SetValueByte sets no Length for them.
        /// </summary>
        ItemFormat format = ItemFormat.Undefined;        
        string name = string.Empty;
        string description = string.Empty;
        private readonly List<SECSItem> items = new List<SECSItem>();
        #endregion
        #region create
        public SECSItem()
        {

        }

        /// <summary>
        /// Byte 배열로부터 생성하는 생성자
        /// </summary>
        /// <param name="value"></param>
        public SECSItem(byte[] value)
        {
            try
            {
                // Parse attaches the decoded item as a child of this instance rather than filling
                // this instance in, so the object ends up as a wrapper with one child. Errors are
                // logged and swallowed, which leaves whatever had been parsed so far.
                Parse(this, value, 0);
            }
            catch (System.Exception ex)
            {
                XLogger.Instance.Fatal(ex, false);
            }
        }
        /// <summary>
        /// Format으로 생성하는 생성자
        /// </summary>
        /// <param name="format"></param>
        /// <param name="value"></param>
        public SECSItem(ItemFormat format, string value = "")
        {
            Format = format;
            // L items take no value; their Length comes from the children added later. A value
            // that does not parse for the given format makes the Value setter throw out of this
            // constructor.
            if (format != ItemFormat.L)
                Value = value;
        }
        #endregion
        #region object
        public override string ToString()
        {
            return ToString(0, 0, false);
        }
        public string ToFullString()
        {
            return ToString(0, 0, true);
        }
        /// <summary>
        /// 왼쪽 공간만큼 띄어 쓴 문자열로 반환한다.
        /// </summary>
        /// <param name="leftPad"></param>
        /// <returns></returns>
        public string ToString(int leftPad, int indent = 0, bool fullString = false)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string length = string.Format(StringTable.Text0(), Length);
            // The two PadLeft calls add leftPad columns plus indent times IndentSize columns
            // (indent 2 with IndentSize 4 adds 8). The format name is padded to two characters and
            // the length to four, so the rows line up.
            sb.Append(StringTable.Text1().PadLeft(leftPad) + StringTable.Text1().PadLeft(indent * SECSItem.IndentSize) + StringTable.Text2() + Format.ToString().PadRight(2) + StringTable.Text3() + length.PadRight(4));
            // Only unit formats print a value between the two table markers; L and Undefined end
            // the row after the length.
            switch (Format)
            {
                case ItemFormat.B:
                case ItemFormat.BL:
                case ItemFormat.A:
                case ItemFormat.J:
                case ItemFormat.I1:
                case ItemFormat.I2:
                case ItemFormat.I4:
                case ItemFormat.I8:
                case ItemFormat.U1:
                case ItemFormat.U2:
                case ItemFormat.U4:
                case ItemFormat.U8:
                case ItemFormat.F4:
                case ItemFormat.F8:
                    {
                        sb.Append(StringTable.Text4() + Value + StringTable.Text5());
                        break;
                    }
            }            
            sb.AppendLine(StringTable.Text6());
            // Children are rendered one level deeper and recurse, so a full string shows the whole
            // tree; without fullString only this item's own row is returned.
            if (fullString)
            {
                foreach (SECSItem item in Items)
                {
                    sb.Append(item.ToString(leftPad, indent + 1, fullString) ?? StringTable.Text1());
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 바이트 배열로 반환한다.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            List<byte> bin = new List<byte>();
            // The format code fills bits 7..2 of the first byte; bits 1..0 receive the number of
            // length bytes once the loop below has found it.
            byte first = (byte)((byte)Format << 2);
            // The length is the value's byte count (the child count for L), written most
            // significant byte first.
            int lengthValue = Format == ItemFormat.L ? Items.Count : (ByteValue?.Length ?? 0);
            byte[] length = System.BitConverter.GetBytes(lengthValue);
            int i = 0;
            // Counts the little-endian bytes of the length up to the highest non-zero one, with a
            // minimum of 1. For example, 5 gives 1, 300 (2C 01 00 00) gives 2, and 0 gives 1.
            for (int j = length.Length - 1; j > 0; j--)
            {
                if (length[j] > 0)
                {
                    break;
                }
                i = j;
            }
            // Example: an A value of 300 bytes gives i = 2, so the first byte carries 2 in its low
            // bits and is followed by 01 2C.
            first = (byte)((int)first | i);
            switch (Format)
            {
                // An L item writes only its header here; its children follow from the loop after
                // the switch.
                case ItemFormat.L:
                    {
                        bin.Add(first);
                        bin.AddRange(ExtensionByte.Clone(length, 0, i).Reverse());
                        break;
                    }
                default:
                    {
                        bin.Add(first);
                        bin.AddRange(ExtensionByte.Clone(length, 0, i).Reverse());
                        // ByteValue goes out as stored: each element was made big-endian by
                        // SetUnitItemValue, or copied from the input unchanged by Parse.
                        bin.AddRange(ByteValue);
                        break;
                    }
            }
            // Children are appended directly after their parent's header, depth first, which is
            // the order Parse reads them back.
            foreach (SECSItem item in Items)
            {
                bin.AddRange(item.ToBytes());
            }
            return bin.ToArray();
        }
        public string ToHexString()
        {
            return ExtensionByte.ConvertHexString(ToBytes(), 16);
        }

        /// <summary>
        /// 바이트배열을 파싱
        /// </summary>
        /// <param name="message">SRCM, ERCM 파일을 읽을 때만 null 아님</param>
        /// <param name="value"></param>
        /// <param name="index"></param>
        private int Parse(SECSItem message, byte[] value, int index = 0)
        {
            // Decodes one item starting at index, attaches it to message when message is not null,
            // and returns the index just past it, so callers chain calls by feeding that result
            // back in. The first byte holds the format code in bits 7..2 and the count of length
            // bytes (0 to 3) in bits 1..0; for example 0xA9 gives code 42 and one length byte. For
            // L the length is a child count, and each child is parsed recursively under the new
            // item; otherwise it is a byte count copied into the value.
            try
            {
                SECSItem item = new SECSItem();
                // Attaching before decoding means that a failure later in this call still leaves
                // the partly decoded item inside the parent.
                if (message != null)
                    message.Add(item);
                //Item Format Code
                int itemFormatCode = (value[index] & 0b_1111_11_00) >> 2;
                // A code with no matching member leaves Format at Undefined; the default branch
                // below then copies its bytes as a raw value.
                foreach (ItemFormat fc in System.Enum.GetValues(typeof(ItemFormat)))
                {
                    if ((int)fc == itemFormatCode)
                    {
                        item.Format = fc;
                        break;
                    }
                }
                //Length Byte
                int lengthByte = value[index] & 0b_11;
                index++;
                // LengthByte receives the decoded length value here, and the switch uses it as a
                // child count or a byte count; with zero length bytes it stays 0.
                item.LengthByte = 0;
                if (lengthByte > 0)
                {
                    item.LengthByte = ExtensionByte.ConvertInt(value, index, lengthByte);
                }
                index += lengthByte;

                switch (item.Format)
                {
                    case ItemFormat.L:
                        {
                            for (int i = 0; i < item.LengthByte; i++)
                            {
                                // Each recursive call returns the index after one whole child,
                                // including that child's own children, so the loop stays aligned.
                                index = Parse(item, value, index);
                            }
                            break;
                        }
                    default:
                        {
                            // The new item's ByteValue is still null, so SetValueByte takes the
                            // clone as is and derives Length from its size.
                            item.SetValueByte(ExtensionByte.Clone(value, index, item.LengthByte), false);
                            index += item.LengthByte;
                            break;
                        }
                }
                return index;
            }
            catch (System.Exception ex)
            {
                XLogger.Instance.Fatal(ex, false);
                // The exception is logged at every nesting level it passes through and then
                // rethrown, so the outermost caller still receives it.
                throw ex;
            }

        }
        #endregion
        #region Value
        private string GetUnitItemValue()
        {
            // Numeric formats print Length elements joined by the table separator, reading element
            // i at i times its width (an I4 with Length 3 reads offsets 0, 4 and 8). A and J
            // convert the whole array at once, and L and Undefined give an empty string. The loops
            // run to Length, not to the array size.
            string value = string.Empty;
            switch (Format)
            {
                case ItemFormat.B:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            // B and BL print each byte as a number, one per unit of Length.
                            value += ExtensionByte.ConvertInt(ByteValue, i, 1).ToString();
                        }
                        break;
                    }
                case ItemFormat.BL:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            value += ExtensionByte.ConvertInt(ByteValue, i, 1).ToString();
                        }
                        break;
                    }
                case ItemFormat.A:
                    {
                        value = ExtensionByte.ConvertString(ByteValue, 0, -1);
                        break;
                    }
                case ItemFormat.J:
                    {
                        // J is rendered as hex in one piece, which is the form SetUnitItemValue
                        // parses back with base 16.
                        value = ExtensionByte.ConvertHexString(ByteValue, -1);
                        break;
                    }
                case ItemFormat.I1:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            // The cast to sbyte makes the single byte print as a signed value.
                            value += ((sbyte)ExtensionByte.ConvertInt16(ByteValue, i, 1)).ToString();
                        }
                        break;
                    }
                case ItemFormat.I2:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            value += ExtensionByte.ConvertInt16(ByteValue, i * 2, -1).ToString();
                        }
                        break;
                    }
                case ItemFormat.I4:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            value += ExtensionByte.ConvertInt32(ByteValue, i * 4, -1).ToString();
                        }
                        break;
                    }
                case ItemFormat.I8:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            value += ExtensionByte.ConvertInt64(ByteValue, i * 8, -1).ToString();
                        }
                        break;
                    }
                case ItemFormat.U1:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            value += ExtensionByte.ConvertUInt16(ByteValue, i, 1).ToString();
                        }
                        break;
                    }
                case ItemFormat.U2:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            value += ExtensionByte.ConvertUInt16(ByteValue, i * 2, -1).ToString();
                        }
                        break;
                    }
                case ItemFormat.U4:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            value += ExtensionByte.ConvertUInt32(ByteValue, i * 4, -1).ToString();
                        }
                        break;
                    }
                case ItemFormat.U8:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            value += ExtensionByte.ConvertUInt64(ByteValue, i * 8, -1).ToString();
                        }
                        break;
                    }
                case ItemFormat.F4:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            value += ExtensionByte.ConvertSingle(ByteValue, i * 4, -1).ToString();
                        }
                        break;
                    }
                case ItemFormat.F8:
                    {
                        for (int i = 0; i < Length; i++)
                        {
                            if (!string.IsNullOrEmpty(value))
                                value += StringTable.Text3();
                            value += ExtensionByte.ConvertDouble(ByteValue, i * 8, -1).ToString();
                        }
                        break;
                    }
                case ItemFormat.L:
                    {
                        // L items have no value of their own; their content lives in Items.
                        break;
                    }
            }

            return value;
        }
        /// <summary>
        /// Encodes the text in the item's format: A as its characters, J as the hex pairs it prints
        /// as, every other unit format as space-separated numbers. L takes no value.
        /// </summary>
        private void SetUnitItemValue(string value)
        {
            switch (Format)
            {
                case ItemFormat.A:
                    {
                        // Clearing ByteValue first makes the new text replace the previous value
                        // instead of extending it.
                        ByteValue = null;
                        byte[] array = ExtensionByte.ConvertBytes(value);
                        SetValueByte(array, false);
                        break;
                    }
                case ItemFormat.J:
                    {
                        ByteValue = null;
                        SetValueByte(ExtensionByte.ConvertBytes(value, 16), false);
                        break;
                    }
                case ItemFormat.U2:
                    {
                        ByteValue = null;
                        // Empty entries are dropped, so repeated spaces do no harm. An empty or
                        // all-space string adds no bytes, which leaves ByteValue null and Length
                        // as it was.
                        string[] array = value.Split(new char[1] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                        foreach (string item in array)
                        {
                            // Each space-separated token must fit UInt16, or Convert throws. For
                            // example, "1 2" becomes 00 01 00 02 and gives Length 2.
                            byte[] bytes = System.BitConverter.GetBytes(System.Convert.ToUInt16(item));
                            #region "Source is is BigEndian"
                            // BitConverter yields machine order; reversing on little-endian hosts
                            // stores each element big-endian, which is the order ToBytes writes
                            // and Parse copies.
                            if (System.BitConverter.IsLittleEndian)
                                System.Array.Reverse(bytes);
                            #endregion
                            // Appending places each token's bytes after the earlier ones and
                            // recomputes Length from the running total.
                            SetValueByte(bytes, true);
                        }
                        break;
                    }
                case ItemFormat.B:
                case ItemFormat.BL:
                case ItemFormat.U1:
                case ItemFormat.I1:
                case ItemFormat.I2:
                case ItemFormat.I4:
                case ItemFormat.I8:
                case ItemFormat.U4:
                case ItemFormat.U8:
                case ItemFormat.F8:
                case ItemFormat.F4:
                    {
                        ByteValue = null;
                        // Each token is converted separately; a token that is not a number or is
                        // out of the format's range throws FormatException or OverflowException
                        // out of the Value setter.
                        string[] array = value.Split(new char[1] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                        foreach (string item in array)
                        {
                            // Parsed with the current culture, so the decimal separator follows
                            // the thread's culture settings. An I1 keeps its sign, e.g. "-3" is FD.
                            byte[] bytes = Format == ItemFormat.F4 ? System.BitConverter.GetBytes(System.Convert.ToSingle(item))
                                : Format == ItemFormat.F8 ? System.BitConverter.GetBytes(System.Convert.ToDouble(item))
                                : Format == ItemFormat.I2 ? System.BitConverter.GetBytes(System.Convert.ToInt16(item))
                                : Format == ItemFormat.I4 ? System.BitConverter.GetBytes(System.Convert.ToInt32(item))
                                : Format == ItemFormat.I8 ? System.BitConverter.GetBytes(System.Convert.ToInt64(item))
                                : Format == ItemFormat.U4 ? System.BitConverter.GetBytes(System.Convert.ToUInt32(item))
                                : Format == ItemFormat.U8 ? System.BitConverter.GetBytes(System.Convert.ToUInt64(item))
                                : Format == ItemFormat.I1 ? new byte[1] { (byte)System.Convert.ToSByte(item) }
                                : new byte[1] { System.Convert.ToByte(item) };
                            #region "Source is is BigEndian"
                            // For one-byte formats the reverse changes nothing. For F8, "1"
                            // becomes 3F F0 followed by six zero bytes.
                            if (System.BitConverter.IsLittleEndian)
                                System.Array.Reverse(bytes);
                            #endregion
                            SetValueByte(bytes, true);
                        }
                        break;
                    }
            }
        }
        #endregion

        #region bytevalue
        private void SetValueByte(byte[] value, bool append = false)
        {
            // With append false, or when nothing is stored yet, the array is taken as is;
            // otherwise it is concatenated. Length is then the byte count divided by the element
            // width: 8 for I8, F8 and U8, 4 for I4, F4 and U4, 2 for I2 and U2, and 1 for the
            // other listed formats. Integer division drops a partial element, so 10 bytes of U4
            // give Length 2. J, L and Undefined keep their Length.
            if (ByteValue == null)
                this.ByteValue = value;
            else if (append)
                this.ByteValue = ByteValue.Concat(value).ToArray();
            else
                this.ByteValue = value;
            switch (Format)
            {
                case ItemFormat.I8:
                case ItemFormat.F8:
                case ItemFormat.U8:
                    {
                        this.Length = (int)(this.ByteValue.Length / 8);
                        break;
                    }
                case ItemFormat.B:
                case ItemFormat.BL:
                case ItemFormat.A:
                case ItemFormat.I1:
                case ItemFormat.U1:
                    {
                        this.Length = (int)(this.ByteValue.Length);
                        break;
                    }
                case ItemFormat.I2:
                case ItemFormat.U2:
                    {
                        this.Length = (int)(this.ByteValue.Length / 2);
                        break;
                    }
                case ItemFormat.I4:
                case ItemFormat.F4:
                case ItemFormat.U4:
                    {
                        this.Length = (int)(this.ByteValue.Length / 4);
                        break;
                    }
            }
        }
        #endregion
        #region Items
        public SECSItem this[int index]
        {
            get
            {
                return Items[index];
            }
            set
            {
                // Replacing a child attaches the new one through Parent; the child count is
                // unchanged, so Length is not recounted.
                Items[index] = value;
                value.Parent = this;
            }
        }
        /// <summary>
        /// Counts children, which differs from Length for unit items.
        /// </summary>
        public int Count => Items.Count;
        public bool IsReadOnly => false;
        public void Add(SECSItem item)
        {
            // A null child is rejected with a plain System.Exception carrying a table message.
            if (item == null)
                throw new System.Exception(StringTable.Text7());
            item.Parent = this;
            Items.Add(item);
            // Only an L item tracks its child count in Length; on a unit item Length keeps its
            // element count.
            if (Format == ItemFormat.L)
                Length = Items.Count;
        }
        /// <summary>
        /// 하부 아이템 생성
        /// </summary>
        /// <param name="format">아이템 형식</param>
        /// <param name="value">아이템 값</param>
        /// <param name="name">아이템 명칭</param>
        /// <param name="description">아이템 설명</param>     
        /// <returns></returns>
        public SECSItem Add(ItemFormat format, string value = "", string name = "", string description = "")
        {
            SECSItem item = new SECSItem();
            item.Parent = this;
            item.Format = format;
            item.Name = name;
            item.Description = description;
            // Value is assigned after Format because SetUnitItemValue chooses the encoding by
            // Format. A value that fails to parse throws here, before the child is added to Items.
            if (format != ItemFormat.L)
                item.Value = value;
            Items.Add(item);
            if (Format == ItemFormat.L)
                Length = Items.Count;
            // Returning the child lets callers build nested lists by calling Add on it, as
            // CrateSampleMessage does.
            return item;
        }
        /// <summary>
        /// 하부 아이템 생성
        /// </summary>
        /// <param name="format">아이템 형식</param>
        /// <param name="length">아이템 길이</param>
        /// <param name="value">아이템 값</param>
        /// <param name="name">아이템 명칭</param>
        /// <param name="description">아이템 설명</param>    
        /// <returns></returns>
        public SECSItem Add(ItemFormat format, int length, string value = "", string name = "", string description = "")
        {
            // Same as the previous overload, but presets Length. Assigning Value afterwards replaces
            // it with the count derived from the bytes (J keeps it).
            SECSItem item = new SECSItem();
            item.Parent = this;
            item.Format = format;
            item.Length = length;
            item.Name = name;
            item.Description = description;
            if (format != ItemFormat.L)
                item.Value = value;
            Items.Add(item);
            if (Format == ItemFormat.L)
                Length = Items.Count;
            return item;
        }
        public void AddRange(SECSItem[] items)
        {
            // Each element goes through Add, so a null element throws after the earlier ones are
            // already attached.
            for (int i = 0; i < items.Length; i++)
            {
                this.Add(items[i]);
            }
        }
        public void Insert(int index, SECSItem item)
        {
            item.Parent = this;
            // The child takes the given position and shifts later children, and ToBytes writes
            // them in this order.
            Items.Insert(index, item);
        }
        public bool Remove(SECSItem item)
        {
            bool result = Items.Remove(item);
            // Parent is cleared only when the item was actually found and removed.
            if (result == true)
                item.Parent = null;
            return result;
        }
        public void RemoveAt(int index)
        {
            // Reading Items[index] first means an out-of-range index throws before anything is
            // changed.
            Items[index].Parent = null;
            Items.RemoveAt(index);
        }
        public void Clear()
        {
            // Every child is detached before the list is emptied.
            foreach (SECSItem item in Items)
            {
                item.Parent = null;
            }
            Items.Clear();
        }
        public bool Contains(SECSItem item)
        {
            return Items.Contains(item);
        }
        public int IndexOf(SECSItem item)
        {
            return Items.IndexOf(item);
        }
        public void CopyTo(SECSItem[] array, int arrayIndex)
        {
            Items.CopyTo(array, arrayIndex);
        }
        public IEnumerator<SECSItem> GetEnumerator()
        {
            return Items.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region static

        /// <summary>
        /// Columns per indent level in ToString; the field is static, so changing it affects the
        /// rendering of every item.
        /// </summary>
        public static int IndentSize = 4;

        /// <summary>
        /// 수정 허용 여부
        /// </summary>
        private bool @fixed = false;
        /// <summary>
        /// 자동 응답 여부
        /// </summary>
        private bool autoReply = false;
        #endregion
        #region Byte value
        private byte[] byteValue = null;

        /// <summary>
        /// Parse stores the decoded length read from the input here.
        /// </summary>
        private int lengthByte = 0;
        /// <summary>
        /// 아이템 길이
        /// </summary>
        private int length = 0;
        private object parent = null;
        #endregion

    }
    #endregion
    #region SECSLibrary
    /// <summary>
    /// Holds a shared instance and builds a sample S6F11 message tree.
    /// </summary>
    public class SECSLibrary
    {
        #region property
        /// <summary>
        /// Settable, so callers can replace the shared instance created by the static field
        /// initializer.
        /// </summary>
        public static SECSLibrary Instance { get => instance; set => instance = value; }
        #endregion
        /// <summary>
        /// S6F11 샘플
        /// </summary>
        /// <returns></returns>
        public SECSMessage CrateSampleMessage()
        {
            // The root list gets its Length from the Add calls below, because the constructor
            // skips Value for L.
            SECSItem temp = new SECSItem(ItemFormat.L, StringTable.Text1());
            // These calls resolve to the value, name, description overload. Each U2 value from the
            // table must parse as UInt16, or the Add throws.
            temp.Add(ItemFormat.U2, StringTable.Text8(), StringTable.Text1(), StringTable.Text1());
            temp.Add(ItemFormat.U2, StringTable.Text9(), StringTable.Text1(), StringTable.Text1());
            temp.Add(ItemFormat.L, StringTable.Text1(), StringTable.Text1(), StringTable.Text1());

            // temp[2] is the root's third child, the nested L added just above; the list returned
            // here becomes a record that holds a U2 and another list.
            SECSItem temp1 = temp[2].Add(ItemFormat.L, StringTable.Text1(), StringTable.Text1(), StringTable.Text1());
            temp1.Add(ItemFormat.U2, StringTable.Text10(), StringTable.Text11(), StringTable.Text1());
            temp1.Add(ItemFormat.L, StringTable.Text1(), StringTable.Text1(), StringTable.Text1());
            temp1[1].Add(ItemFormat.U2, StringTable.Text12(), StringTable.Text13(), StringTable.Text1());
            temp1[1].Add(ItemFormat.U2, StringTable.Text14(), StringTable.Text15(), StringTable.Text1());
            temp1[1].Add(ItemFormat.A, StringTable.Text16(), StringTable.Text17(), StringTable.Text1());

            SECSItem temp2 = temp[2].Add(ItemFormat.L, StringTable.Text1(), StringTable.Text1(), StringTable.Text1());
            temp2.Add(ItemFormat.U2, StringTable.Text18(), StringTable.Text11(), StringTable.Text1());
            temp2.Add(ItemFormat.L, StringTable.Text1(), StringTable.Text1(), StringTable.Text1());
            temp2[1].Add(ItemFormat.A, StringTable.Text19(), StringTable.Text20(), StringTable.Text1());
            temp2[1].Add(ItemFormat.A, StringTable.Text21(), StringTable.Text22(), StringTable.Text1());
            temp2[1].Add(ItemFormat.U2, StringTable.Text14(), StringTable.Text23(), StringTable.Text1());
            temp2[1].Add(ItemFormat.U2, StringTable.Text24(), StringTable.Text25(), StringTable.Text1());
            temp2[1].Add(ItemFormat.A, StringTable.Text26(), StringTable.Text27(), StringTable.Text1());

            // The collection initializer adds temp to the message's existing Items list, and 12345
            // goes into the header's system byte.
            SECSMessage msg = new SECSMessage(6, 11) { SystemByte = 12345, Items = { temp } };
            return msg;
        }

        #region field
        private static SECSLibrary instance = new SECSLibrary();
        #endregion
        #region create
        public SECSLibrary()
        {

        }
        #endregion
    }
    #endregion
    #region SECSMessage
    /// <summary>
    /// A header plus top-level items. ToBytes writes the ten header bytes followed by each item's
    /// encoding, and the byte-array constructor reads that layout back.
    /// </summary>
    public class SECSMessage
    {
        public int DeviceID { get => deviceID; set => deviceID = value; }
        public bool WaitBit { get => waitBit; set => waitBit = value; }
        public int Stream { get => stream; set => stream = value; }
        public int Function { get => function; set => function = value; }
        public int BlockSequence { get => blockSequence; set => blockSequence = value; }
        public int SystemByte { get => systemByte; set => systemByte = value; }
        public List<SECSItem> Items { get => items; set => items = value; }

        private List<SECSItem> items = new List<SECSItem>();
        /// <summary>
        /// 대상 인스턴스 번호
        /// </summary>
        private int deviceID = 0;
        /// <summary>
        /// 회신 대기 여부
        /// </summary>
        private bool waitBit = false;
        /// <summary>
        /// Message Stream
        /// </summary>
        private int stream = 0;
        /// <summary>
        /// Message Function
        /// </summary>
        private int function = 0;
        /// <summary>
        /// 블록 번호
        /// </summary>
        private int blockSequence = 0;
        /// <summary>
        /// 시스템 바이트
        /// </summary>
        private int systemByte = 0;
        #region create
        public SECSMessage()
        {

        }
        /// <summary>
        /// SRCM File을 읽을 떄 사용
        /// </summary>
        /// <param name="value"></param>
        public SECSMessage(byte[] value)
        {
            // Input shorter than ten bytes returns early with every field at its default. Any
            // exception is logged, which keeps the fields already set.
            try
            {
                //하나의 메시지를 파싱하는 함수
                if (value.Length < 10)
                    return; //Header Length 가 10Byte 가 아닐 경우               
                // Header layout: bytes 0-1 hold the device ID, byte 2 holds the wait bit in bit 7
                // and the stream in bits 6-0, byte 3 the function, bytes 4-5 the block sequence
                // and bytes 6-9 the system byte.
                byte[] header = ExtensionByte.Clone(value, 0, 10);
                DeviceID = ExtensionByte.ConvertInt16(header, 0);
                // Example: a header byte of 0x86 gives WaitBit true and Stream 6.
                WaitBit = (header[2] & 0b_10000000) > 0 ? true : false;
                Stream = header[2] & 0b_01111111;
                Function = header[3];
                BlockSequence = ExtensionByte.ConvertInt16(header, 4);
                SystemByte = ExtensionByte.ConvertInt32(header, 6);
                byte[] items = ExtensionByte.Clone(value, 10);
                // Only the first item after the header is decoded, because CreateSECSItem parses a
                // single item.
                Items.AddRange(SECSItem.CreateSECSItem(items));
            }
            catch (System.Exception ex)
            {
                XLogger.Instance.Fatal(ex, false);
            }
        }

        /// <summary>
        /// Stream과 Function을 정의하는 생성자
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="function"></param>
        public SECSMessage(int stream, int function)
        {
            Stream = stream;
            Function = function;
        }
        #endregion       

        #region object
        public override string ToString()
        {
            return ToString(0, 0, false);
        }
        public string ToFullString()
        {
            return ToString(0, 0, true);
        }
        /// <summary>
        /// The header line comes from a table format string filled with Stream, Function, a wait
        /// marker chosen by WaitBit, DeviceID and SystemByte. With fullString, top-level items
        /// follow at the indent passed in, not one level deeper.
        /// </summary>
        public string ToString(int leftPad, int indent = 0, bool fullString = false)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(string.Format(StringTable.Text28(), Stream, Function, WaitBit ? StringTable.Text29() : StringTable.Text1(), DeviceID, SystemByte));
            if (fullString)
            {
                foreach (SECSItem item in Items)
                {
                    sb.Append(item.ToString(leftPad, indent, fullString) ?? StringTable.Text1());
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Byte 배열로 변경.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            // No overall length prefix is added: the output is exactly the header followed by the
            // item encodings, the layout the byte-array constructor expects.
            List<byte> bin = new List<byte>();
            bin.AddRange(ToHeaderBytes());
            foreach (SECSItem item in Items)
            {
                bin.AddRange(item.ToBytes());
            }
            return bin.ToArray();
        }
        public string ToHexString()
        {
            return ExtensionByte.ConvertHexString(ToBytes(), 16);
        }
        private byte[] ToHeaderBytes()
        {
            // Mirrors the constructor's layout with fields of 2, 1, 1, 2 and 4 bytes, ten bytes in
            // all.
            List<byte> bin = new List<byte>();
            bin.AddRange(ExtensionByte.ConvertByte(this.DeviceID, 2));
            byte temp = (byte)(this.WaitBit == true ? 0x80 : 0x00);
            // Stream must stay within 0 to 127 so it does not reach bit 7; WaitBit true with
            // Stream 6 gives 0x86.
            temp += (byte)(this.Stream);
            bin.Add(temp);
            // The cast keeps only the low byte of Function.
            bin.Add((byte)this.Function);
            bin.AddRange(ExtensionByte.ConvertByte(this.BlockSequence, 2));
            bin.AddRange(ExtensionByte.ConvertByte(this.SystemByte, 4));
            return bin.ToArray();
        }
        #endregion
    }
    #endregion
}
