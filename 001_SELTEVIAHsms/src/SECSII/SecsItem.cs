/*
 * Models one SECS-II data item as a tree: a list item holds child items, and any other item holds
 * a typed value whose element count is Count. Items can be built in code or bound to XML. GetBytes
 * turns a tree into header-and-body byte arrays in pre-order, and Decode rebuilds a tree from a
 * received buffer while advancing a shared index. A received tree is then checked against a
 * definition tree by CompareTo, which writes mismatch messages onto the received items, and
 * CopyNameTo carries names, value dictionaries and encodings over from the definition. Count,
 * Value, FixedCount and the two encoding fields are coupled, and errors are kept as text in
 * ErrorDescription, which ToString shows in place of the item summary while it is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;
using SELTEVIA.Hsms.Utils;

namespace SELTEVIA.Hsms.SECSII
{
    /// <summary>
    /// SECSII Item.
    /// </summary>
    [XmlRootAttribute("Item")]
    [Serializable()]
    public class SecsItem
    {
        /// <summary>
        /// Raw bytes of a text item as read by Decode, cut at the first zero byte. While this is
        /// set, the Value getter decodes these bytes with the current CharacterEncoding instead of
        /// returning the stored value, so a later encoding change alters what Value shows.
        /// </summary>
        internal byte[] OriginalData { get; set; }

        /// <summary>
        /// Backing store for Count, hidden from the debugger view because Count already shows it.
        /// UpdateChracterEncoding and the text branch of the Value setter write it directly, so
        /// they skip the Count setter's defaulting and list trimming.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        protected int _count;

        /// <summary>
        /// Backing store for Value. The DefaultValue setter and Description use it directly, so
        /// they see the stored value even when OriginalData makes the Value getter return something
        /// else.
        /// </summary>
        private ItemValue value;

        /// <summary>
        /// Raw 'key:text|key:text' string kept exactly as assigned; ItemDictionary holds the parsed
        /// form.
        /// </summary>
        private string valueDefinition = string.Empty;

        /// <summary>
        /// Selected encoding as an enum value. The Value getter, DefaultValue and Decode turn it
        /// into an Encoding through ASCIIChecker each time they need one.
        /// </summary>
        private CharacterEncoding characterEncoding;
        /// <summary>
        /// Backing store for ErrorDescription. Code that builds a message containing this item
        /// writes an empty string here first, so the ToString call inside string.Format renders the
        /// item summary rather than the old error, and the cascading property setter is not
        /// triggered.
        /// </summary>
        private string errorDescription = "";

        /// <summary>
        /// Encoding object used to count and produce the bytes of text values in the Value setter
        /// and GetBytes; the CharacterEncoding setter and UpdateChracterEncoding keep it in step
        /// with characterEncoding.
        /// </summary>
        protected System.Text.Encoding encoding = ASCIIChecker.GetEncoding(CharacterEncoding.None);

        /// <summary>
        /// Create SECSII item (List type).
        /// </summary>
        public SecsItem()
        {
            // Creates an empty list item. Count is assigned before Items exists, and the null
            // check in the Count setter's list branch allows for that.
            this.Name = string.Empty;
            this.FormatCode = ItemFormatCode.L;
            this.Count = 0;
            this.FixedCount = true;
            this.Items = new SecsItemCollection();
            // Gives the item a non-null value, so a later Count assignment skips the default array
            // the Count setter would otherwise build. Decode relies on this after it changes
            // FormatCode on a freshly created item.
            this.Value = new ItemValue();
            this.ErrorDescription = string.Empty;
            this.ItemDictionary = new Dictionary<string, string>();
        }

        /// <summary>
        /// Create SECSII item.
        /// </summary>
        /// <param name="name">Item name.</param>
        /// <param name="format">Item format.</param>
        /// <param name="count">Item count.</param>
        /// <param name="value">Item value.</param>
        public SecsItem(string name, ItemFormatCode format, int count, object value = null)
        {
            Name = name;
            FormatCode = format;
            // Count is assigned before Items, ItemDictionary and the value exist, so the Count
            // setter sees a null value and builds a default of Count elements (or Count spaces for
            // text); the lines below then replace it.
            Count = count;
            FixedCount = true;
            CharacterEncoding = CharacterEncoding.None;
            Items = new SecsItemCollection();
            // Replaces the Count setter's default with an empty value, or with the supplied value
            // when one is given; for text items the Value setter pads it to Count.
            Value = new ItemValue();
            if (value != null)
            {
                Value = new ItemValue(value);
            }
            ErrorDescription = string.Empty;
            ItemDictionary = new Dictionary<string, string>();
            // Validate runs here for its side effect: with Count 0 it installs an empty value of
            // the format's type. ClearErrorDescription then drops any message it left, so a new
            // item starts without an error.
            Validate();
            ClearErrorDescription();
        }

        /// <summary>
        /// Same sequence as the named constructor above, with an empty name.
        /// </summary>
        public SecsItem(ItemFormatCode format, int count, object value = null)
        {
            Name = string.Empty;
            FormatCode = format;
            // As above, the Count setter builds a default here because the value is still null at
            // this point.
            Count = count;
            FixedCount = true;
            CharacterEncoding = CharacterEncoding.None;
            Items = new SecsItemCollection();
            Value = new ItemValue();
            if (value != null)
            {
                Value = new ItemValue(value);
            }
            ErrorDescription = string.Empty;
            ItemDictionary = new Dictionary<string, string>();
            Validate();
            ClearErrorDescription();
        }

        public SecsItem(ItemFormatCode format)
        {
            Name = string.Empty;
            FormatCode = format;
            Count = 0;
            FixedCount = true;
            CharacterEncoding = CharacterEncoding.None;
            Items = new SecsItemCollection();
            // Clears the default from the Count setter so that Validate below decides the empty
            // value.
            Value = null;
            ErrorDescription = string.Empty;
            ItemDictionary = new Dictionary<string, string>();
            // With Count 0 and no value, Validate installs the format's empty value; a list passes
            // because 0 children are required.
            Validate();
            ClearErrorDescription();
        }

        /// <summary>
        /// Named form of the format-only constructor: Count 0 and no value until Validate supplies
        /// the empty default.
        /// </summary>
        public SecsItem(string name, ItemFormatCode format)
        {
            Name = name;
            FormatCode = format;
            Count = 0;
            FixedCount = true;
            CharacterEncoding = CharacterEncoding.None;
            Items = new SecsItemCollection();
            Value = null;
            ErrorDescription = string.Empty;
            ItemDictionary = new Dictionary<string, string>();
            Validate();
            ClearErrorDescription();
        }

        /// <summary>
        /// Switches both encoding fields and sets Count to the byte length of the current value in
        /// the new encoding. It writes _count directly, so no default value or list trimming
        /// happens. The value is converted to string, so this applies to text items.
        /// </summary>
        internal void UpdateChracterEncoding(CharacterEncoding encoding)
        {
            this.encoding = ASCIIChecker.GetEncoding(encoding);
            characterEncoding = encoding;
            _count = this.encoding.GetBytes((string)this.value).Length;
        }

        /// <summary>
        /// Item.Name.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Item.Format.
        /// </summary>
        [XmlAttribute("Format")]
        public ItemFormatCode FormatCode { get; set; }

        /// <summary>
        /// Get or set whether fixed count.
        /// </summary>
        [XmlAttribute]
        public bool FixedCount { get; set; }

        /// <summary>
        /// Get or set item count (byte).
        /// </summary>
        [XmlAttribute]
        public int Count
        {
            // Count is the number of elements for arrays, the number of bytes for text and the
            // number of children for a list.
            get
            {
                return _count;
            }
            set
            {
                // The new number is stored first; after that the setter may adjust Value or Items
                // and may re-validate.
                _count = value;

                // Builds an all-zero array of _count elements of the format's element type, or
                // _count spaces for text and Any. Other formats get nothing.
                Action setDefault = () =>
                {
                    switch (FormatCode)
                    {
                        case ItemFormatCode.B:  //Binary
                            {
                                Value = new byte[_count];
                                break;
                            }
                        case ItemFormatCode.BOOL:   //Boolean
                            {
                                Value = new bool[_count];
                                break;
                            }
                        case ItemFormatCode.A:  //ASCII
                            {
                                // Text defaults to Count spaces, not to an empty string, so a
                                // fixed-length text starts at its full size.
                                Value = new string(' ', Count);
                                break;
                            }
                        case ItemFormatCode.F4: //Float 32
                            {
                                Value = new float[_count];
                                break;
                            }
                        case ItemFormatCode.F8: //Float 64
                            {
                                Value = new double[_count];
                                break;
                            }
                        case ItemFormatCode.I1: // 1 Byte Signed Integer
                            {
                                Value = new sbyte[_count];
                                break;
                            }
                        case ItemFormatCode.I2: //2 Byte Signed Integer
                            {
                                Value = new short[_count];
                                break;
                            }
                        case ItemFormatCode.I4: //4 Byte Signed Integer
                            {
                                Value = new int[_count];
                                break;
                            }
                        case ItemFormatCode.I8: //8 Byte Signed Integer
                            {
                                Value = new Int64[_count];
                                break;
                            }
                        case ItemFormatCode.U1: //1 Byte unsigned Integer == byte
                            {
                                Value = new Byte[_count];
                                break;
                            }
                        case ItemFormatCode.U2: //2 Byte unsigned Integer
                            {
                                Value = new ushort[_count];
                                break;
                            }
                        case ItemFormatCode.U4: //4 Byte unsigned Integer
                            {
                                Value = new uint[_count];
                                break;
                            }
                        case ItemFormatCode.U8: //8 Byte unsigned Integer
                            {
                                Value = new ulong[_count];
                                break;
                            }
                        // Any gets the same space-filled default as text.
                        case ItemFormatCode.Any:
                            {
                                Value = new string(' ', Count);
                                break;
                            }
                        default:
                            break;
                    }
                };

                try
                {
                    switch (FormatCode)
                    {
                        case ItemFormatCode.L: //List
                            {
                                // For a variable-length list with Count above 1 and more than one
                                // child, every child after the first is removed. The remaining
                                // child serves as the template that CompareTo and CopyNameTo use
                                // for each received element. Fixed lists keep their children.
                                // Example: variable list with 3 children, Count set to 5, leaves 1
                                // child.
                                if (FixedCount == false && _count > 1 && Items != null && Items.Count > 1)
                                {
                                    // 기존 Items[0]은 남겨서 list format에 보여진다.
                                    var firstItem = Items[0].Clone();
                                    // Children are collected first and removed afterwards, so
                                    // Items is not changed while the loop indexes it.
                                    List<SecsItem> removeList = new System.Collections.Generic.List<SecsItem>();
                                    for (int i = 1; i < Items.Count; i++)
                                    {
                                        removeList.Add(Items[i]);
                                    }

                                    foreach (SecsItem item in removeList)
                                    {
                                        Items.Remove(item);
                                    }
                                }
                                // Lists return here, so Validate does not run for them when Count
                                // changes.
                                return;
                            }

                        default:
                            {
                                try
                                {
                                    // An existing value is kept untouched even if its length no
                                    // longer matches Count, and Validate is skipped. Only a null
                                    // value gets a fresh default, and the default also replaces
                                    // the value when reading Value throws.
                                    if (Value != null)
                                    {
                                        return;
                                    }
                                    setDefault();
                                }
                                catch (Exception)
                                {
                                    setDefault();
                                }
                                break;
                            }
                    }
                    // Reached only after a default value was just created.
                    Validate();
                }
                catch (Exception ex)
                {
                    // Any failure, including one from Validate, is written to the console and
                    // swallowed; _count keeps the new number.
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Get or set whether text encoding (not show on eq creator)
        /// </summary>
        [Browsable(false)]
        [XmlAttribute]
        public CharacterEncoding CharacterEncoding
        {
            get
            {
                return characterEncoding;
            }
            set
            {
                // None maps to Encoding.Default, and other choices go through ASCIIChecker. Only
                // the encoding object changes here: Count and stored text are not recomputed,
                // which UpdateChracterEncoding does.
                if (value.Equals(CharacterEncoding.None))
                {
                    encoding = Encoding.Default;
                    characterEncoding = value;
                }
                else
                {
                    encoding = ASCIIChecker.GetEncoding(value);
                    characterEncoding = value;
                }
            }
        }
        /// <summary>
        /// Item Value Definition
        /// </summary>
        [XmlAttribute]
        public string ValueDefinition
        {
            get
            {
                return valueDefinition;
            }
            set
            {
                // A value without '|' is stored but leaves ItemDictionary as it was, so a single
                // 'key:text' entry is never parsed. Example: '0:Off|1:On' yields '0' → 'Off' and
                // '1' → 'On'. Only the text part is trimmed, keys keep their spaces, and a
                // repeated key keeps its first text.
                valueDefinition = value;
                var valueStrings = valueDefinition.Split('|');

                if (valueStrings.Length > 1)
                {
                    // Old entries are dropped only when a new definition with several entries
                    // arrives.
                    ItemDictionary.Clear();
                    foreach (var str in valueStrings)
                    {
                        string key = str.Split(':')[0];
                        if (ItemDictionary.ContainsKey(key) == false)
                        {
                            try
                            {
                                // An entry without ':' makes the lookup at index 1 fail. That is
                                // reported as InvalidCastException naming the item and the entry,
                                // and entries parsed before it stay in the dictionary.
                                ItemDictionary.Add(key, str.Split(':')[1].Trim());
                            }
                            catch (Exception)
                            {
                                throw new InvalidCastException(string.Format("Definition Casting Error {1} [ {0} ]", Name, str));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Description of Item
        /// </summary>
        [Browsable(false), XmlIgnoreAttribute]
        public string Description
        {
            get
            {
                // Looks up the text form of the stored value field, not the Value property, and
                // returns an empty string when there is no matching key.
                if (ItemDictionary.ContainsKey(value.ToString()))
                {
                    return ItemDictionary[value.ToString()];
                }
                return "";
            }
        }
        /// <summary>
        /// Maps a value's text to its description. ValueDefinition fills it, and CopyNameTo shares
        /// it by reference with received items.
        /// </summary>
        [Browsable(false), XmlIgnoreAttribute]
        public Dictionary<string, string> ItemDictionary { get; set; }
        /// <summary>
        /// Bound to the XML element's inner text, so in XML a non-list item's value is its text
        /// content and a list item's text is empty.
        /// </summary>
        [XmlText]
        public string DefaultValue
        {
            get
            {
                if (FormatCode == ItemFormatCode.L)
                {
                    return string.Empty;
                }

                // Goes through the Value getter, so a decoded text item returns its OriginalData
                // text.
                return (string)this.Value;
            }
            set
            {
                if (FormatCode.Equals(ItemFormatCode.A))
                {
                    // A declared Count is kept (a fixed-length text is padded to it); only a longer
                    // text raises it.
                    var data = ASCIIChecker.GetEncoding(characterEncoding).GetBytes(value.ToString());
                    if (Count < data.Length) Count = data.Length;
                    this.value = FixedCount ? value.PadRight(Count, ' ') : value;
                    return;
                }
                // Other formats convert the text into an ItemValue and bypass the Value setter, so
                // Count is left as it is.
                this.value = (ItemValue)value;
            }
        }

        /// <summary>
        /// Get or set item value.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public ItemValue Value
        {
            get
            {
                // Decoded raw bytes take precedence over the stored value. Only Decode sets them,
                // for text items, and they are not cleared on assignment, so assigning Value on
                // such an item does not change what this getter returns.
                if (OriginalData != null)
                {
                    return ASCIIChecker.GetEncoding(characterEncoding).GetString(OriginalData, 0, OriginalData.Length);
                }

                return value;
            }
            set
            {
                // For variable-length text, Count becomes the byte length of the new text in the
                // current encoding. The text is then padded with spaces to Count characters, and
                // null becomes an empty string. Example: fixed Count 4 with 'AB' stores 'AB  ';
                // variable with 'ABC' sets Count 3 and stores 'ABC'.
                if (FormatCode.Equals(ItemFormatCode.A))
                {
                    if (FixedCount == false)
                    {
                        _count = encoding.GetBytes((string)value).Length;
                    }

                    this.value = value == null ? "" : value.ToString().PadRight(Count, ' ');
                }
                else
                {
                    // Other formats store the value as given: Count is not adjusted to its length
                    // and Validate is not run.
                    this.value = value;
                }
            }
        }

        /// <summary>
        /// Get sub item collection.
        /// </summary>
        [Browsable(false), XmlElement("Item")]
        public SecsItemCollection Items { get; set; }

        /// <summary>
        /// ErrorDescription
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public string ErrorDescription
        {
            get
            {
                return errorDescription;
            }
            internal set
            {
                errorDescription = value;

                // Clearing walks down through every direct child's setter, so one empty assignment
                // clears the whole subtree; a non-empty message stays on this item only.
                if (errorDescription.Equals(string.Empty))
                {
                    foreach (var a in Items)
                    {
                        a.ErrorDescription = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Get sub item by index.
        /// </summary>
        /// <param name="index">Sub item index.</param>
        /// <returns>Sub item.</returns>
        public SecsItem this[int index]
        {
            get
            {
                return Items[index];
            }
            set
            {
                // Replaces a child at a position without setting its Parent.
                Items[index] = value;
            }
        }

        /// <summary>
        /// Get sub item by name.
        /// </summary>
        /// <param name="key">Subc item name.</param>
        /// <returns>Sub item.</returns>
        public SecsItem this[string key]
        {
            get
            {
                // Lookup by child name is left to SecsItemCollection; this indexer has no setter.
                return Items[key];
            }
        }

        /// <summary>
        /// Remove all sub items.
        /// </summary>
        public void Clear()
        {
            // Drops the value and all children but keeps Count, so a list can be refilled up to
            // the same capacity through Add.
            Value = null;
            Items.Clear();
        }

        /// <summary>
        /// Clone secs item (including sub items).
        /// </summary>
        public SecsItem Clone()
        {
            // Deep copy through BinaryFormatter, which ignores the Xml attributes and copies every
            // field reachable from this item, including the one behind Parent. Everything this
            // item references must therefore be serializable, which is why the class carries
            // Serializable.
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(ms, this);
                    // Rewinds so that the deserializer reads from the start of what was just
                    // written.
                    ms.Position = 0;
                    SecsItem cloneItem = (SecsItem)formatter.Deserialize(ms);
                    // The clone is renamed against this item's own children, so its name changes
                    // only when one of them already uses it.
                    cloneItem.Name = uniqueItemName(cloneItem);
                    return cloneItem;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deep Copy Item
        /// </summary>
        public SecsItem Duplicate()
        {
            // Appends a copy of the last child to a non-empty list and returns it. Unlike Add, it
            // does not check Count and does not set Parent on the copy.
            if (IsList == false)
            {
                throw new ArgumentNullException("ItemFormatCode", "ItemFormatCode is not List format");
            }
            if (Items.Count < 1)
            {
                throw new ArgumentOutOfRangeException("Count", "Item Count is zero");
            }

            SecsItem item = this.Items[Items.Count - 1].Clone();
            // Renamed against this list's children, so a copy of 'Slot' becomes 'Slot 1' when
            // 'Slot' is taken.
            item.Name = uniqueItemName(item);

            return Items.Add(item);
        }

        string uniqueItemName(SecsItem secsItem)
        {
            string _name = secsItem.Name;
            List<string> itemNames = Items.Select(a => a.Name).ToList();

            // Repeats until the name is free among this item's children. A name whose last
            // space-separated token parses as a short gets its first token plus that number plus
            // one; any other name gets ' 1' appended. Example with 'Temp' and 'Temp 1' taken:
            // 'Temp' → 'Temp 1' → 'Temp 2'. Only the first token is kept, so 'Slot A 3' becomes
            // 'Slot 4'.
            while (itemNames.Contains(_name))
            {
                if (_name.Contains(' '))
                {
                    short i = 0;

                    if (short.TryParse(_name.Split(' ')[_name.Split(' ').Count() - 1], out i) == false)
                    {
                        _name = string.Format("{0} 1", _name);
                    }
                    else
                    {
                        _name = string.Format("{0} {1}", _name.Split(' ')[0], ++i);
                    }
                }
                else
                {
                    _name = string.Format("{0} 1", _name);
                }
            }

            return _name;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>        
        /// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode()
        {
            // Identity hash, which matches Equals below because that method only compares
            // references.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>true if the specified System.Object is equal to the current System.Object;
        /// otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            try
            {
                // Null is never equal. For any other object the result is reference identity,
                // since the base object's Equals compares references.
                if (obj == null) return obj != null;

                if (typeof(SecsItem) == obj.GetType())
                {
                    var item = obj as SecsItem;
                    if (ReferenceEquals(this, item)) return true;
                }
                return base.Equals(obj);
            }
            catch
            {
                throw;
            }
        }

        public override string ToString()
        {
            // An error message, when present, replaces the whole summary; this is why message
            // builders clear errorDescription before formatting an item.
            if (string.IsNullOrEmpty(ErrorDescription) == false)
            {
                return ErrorDescription;
            }

            StringBuilder sb = new StringBuilder();
            // Starts with a header such as 'U4 [3] ' for a fixed count or 'A [10V] ' for a
            // variable one.
            sb.AppendFormat("{0} [{1}] ", FormatCode, FixedCount ? Count.ToString() : string.Format("{0}V", Count));

            if (FormatCode.Equals(ItemFormatCode.L) == true)
            {
                // List names of one character or fewer are left out of the summary.
                if (Name.Length > 1)
                {
                    sb.AppendFormat(" {0} ", Name);
                }
                return sb.ToString();
            }
            else
            {
                sb.AppendFormat(" {0} ", Name);
            }

            // Non-list items append the value in quotes, followed by ':' and its ItemDictionary
            // description when one exists.
            if (string.IsNullOrEmpty(Description) == true)
            {
                sb.AppendFormat(" '{0}' ", Value);
            }
            else
            {
                sb.AppendFormat(" '{0}:{1}' ", Value, Description);
            }

            return sb.ToString();
        }

        #region Internal Methods

        /// <summary>
        /// Get encoded bytes.
        /// </summary>
        internal List<byte[]> GetBytes(out string ErrMSG)
        {
            // Encodes this item and, for a list, its whole subtree in pre-order: the first array
            // is this item's header and body, and each child's arrays follow. A header is one
            // format byte, the format code ORed with the number of length bytes (1 to 3), followed
            // by the bytes from GetLengthBytes.
            ErrMSG = "";
            List<byte[]> encodedBytes = new List<byte[]>();
            int nLength = 0;
            byte[] lengthBytes = null;
            byte[] itemBytes = null;
            switch (FormatCode)
            {
                case ItemFormatCode.L:  //List
                    {
                        // For a list the length field is the number of children, not a byte count,
                        // and the header is the whole array; the children are appended after the
                        // switch.
                        nLength = Items.Count;
                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        break;
                    }
                case ItemFormatCode.A:  //ASCII
                    {
                        string str = (string)Value;
                        byte[] strBytes = encoding.GetBytes(str);

                        // Both branches give the encoded byte length, so text is always sent in
                        // full at its actual length, including any padding the Value setter added.
                        if (FixedCount == false && strBytes.Length < Count)
                        {
                            nLength = strBytes.Length;
                        }
                        else
                        {
                            nLength = strBytes.Length;
                        }
                        lengthBytes = GetLengthBytes(nLength);
                        // Sized for the header plus nLength body bytes; the encoded text fills the
                        // body exactly.
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        Array.Copy(strBytes, 0, itemBytes, 1 + lengthBytes.Length, strBytes.Length);
                        break;
                    }
                case ItemFormatCode.B:  //Binary
                    {
                        byte[] bytes = (byte[])Value;

                        // Variable items shorter than Count are sent at their own length.
                        // Otherwise exactly Count elements are sent, with missing ones as zero and
                        // extra ones dropped. Example: fixed Count 4 with {1, 2} sends 1, 2, 0, 0.
                        if (FixedCount == false && bytes.Length < Count)
                        {
                            nLength = bytes.Length;
                        }
                        else
                        {
                            nLength = Count;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);

                        Array.Copy(lengthBytes, 0, itemBytes, 1, lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength; i++)
                        {
                            itemBytes[1 + lengthBytes.Length + i] = i < bytes.Length ? bytes[i] : (byte)0x00;
                        }
                        break;
                    }
                case ItemFormatCode.BOOL:   //Boolean
                    {
                        bool[] bools = (bool[])Value;

                        if (FixedCount == false && bools.Length < Count)
                        {
                            nLength = bools.Length;
                        }
                        else
                        {
                            nLength = Count;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength; i++)
                        {
                            // true is written as 0x01; false and missing elements are written as
                            // 0x00.
                            itemBytes[1 + lengthBytes.Length + i] = i < bools.Length && bools[i] == true ? (byte)0x01 : (byte)0x00;
                        }
                        break;
                    }
                case ItemFormatCode.F4: //Float 4 byte
                    {
                        float[] floats = (float[])Value;

                        if (FixedCount == false && floats.Length < Count)
                        {
                            // Length fields count bytes, so multi-byte formats multiply the
                            // element count by the element size: F4 with Count 3 has length 12.
                            nLength = floats.Length * 4;
                        }
                        else
                        {
                            nLength = Count * 4;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength / 4; i++)
                        {
                            // Each element goes through EndianChecker into a 4-byte slot at its
                            // offset after the header.
                            byte[] b_value = EndianChecker.GetBytes(i < floats.Length ? floats[i] : (float)0.0);
                            b_value.CopyTo(itemBytes, 1 + lengthBytes.Length + i * 4);
                        }
                        break;
                    }
                case ItemFormatCode.F8: //Float 8 byte
                    {
                        double[] doubles = (double[])Value;

                        if (FixedCount == false && doubles.Length < Count)
                        {
                            nLength = doubles.Length * 8;
                        }
                        else
                        {
                            nLength = Count * 8;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength / 8; i++)
                        {
                            // Same as F4 with 8-byte slots: fixed Count 2 with one double sends
                            // that value followed by 8 zero bytes.
                            byte[] b_value = EndianChecker.GetBytes(i < doubles.Length ? doubles[i] : (double)0.0);
                            b_value.CopyTo(itemBytes, 1 + lengthBytes.Length + i * 8);
                        }
                        break;
                    }
                case ItemFormatCode.I1:     //1 Byte Signed Integer
                    {
                        sbyte[] sbytes = (sbyte[])Value;

                        if (FixedCount == false && sbytes.Length < Count)
                        {
                            nLength = sbytes.Length;
                        }
                        else
                        {
                            nLength = Count;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength; i++)
                        {
                            // Signed bytes are stored by their two's-complement bit pattern, so -1
                            // becomes 0xFF.
                            itemBytes[1 + lengthBytes.Length + i] = i < sbytes.Length ? (byte)sbytes[i] : (byte)0x00;
                        }
                        break;
                    }
                case ItemFormatCode.I2:     //2 Byte Signed Integer
                    {
                        short[] shorts = (short[])Value;

                        if (FixedCount == false && shorts.Length < Count)
                        {
                            nLength = shorts.Length * 2;
                        }
                        else
                        {
                            nLength = Count * 2;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength / 2; i++)
                        {
                            // Two-byte slots; a variable I2 holding 3 shorts below its Count sends
                            // length 6.
                            byte[] b_value = EndianChecker.GetBytes(i < shorts.Length ? shorts[i] : (short)0);
                            b_value.CopyTo(itemBytes, 1 + lengthBytes.Length + i * 2);
                        }
                        break;
                    }
                case ItemFormatCode.I4:     //4 Byte Signed Integer
                    {
                        int[] ints = (int[])Value;

                        if (FixedCount == false && ints.Length < Count)
                        {
                            nLength = ints.Length * 4;
                        }
                        else
                        {
                            nLength = Count * 4;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength / 4; i++)
                        {
                            byte[] b_value = EndianChecker.GetBytes(i < ints.Length ? ints[i] : 0);
                            b_value.CopyTo(itemBytes, 1 + lengthBytes.Length + i * 4);
                        }
                        break;
                    }
                case ItemFormatCode.I8:     //8 Byte Signed Integer
                    {
                        Int64[] longs = (Int64[])Value;

                        if (FixedCount == false && longs.Length < Count)
                        {
                            nLength = longs.Length * 8;
                        }
                        else
                        {
                            nLength = Count * 8;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength / 8; i++)
                        {
                            byte[] b_value = EndianChecker.GetBytes(i < longs.Length ? longs[i] : (long)0);
                            b_value.CopyTo(itemBytes, 1 + lengthBytes.Length + i * 8);
                        }
                        break;
                    }
                case ItemFormatCode.U1:     //1 Byte unsigned Integer == BYTE TYPE
                    {
                        byte[] bytes = (byte[])Value;

                        if (FixedCount == false && bytes.Length < Count)
                        {
                            nLength = bytes.Length;
                        }
                        else
                        {
                            nLength = Count;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength; i++)
                        {
                            itemBytes[1 + lengthBytes.Length + i] = i < bytes.Length ? bytes[i] : (byte)0x00;
                        }
                        break;
                    }
                case ItemFormatCode.U2:     //2 Byte unsigned Integer
                    {
                        ushort[] ushorts = (ushort[])Value;

                        if (FixedCount == false && ushorts.Length < Count)
                        {
                            nLength = ushorts.Length * 2;
                        }
                        else
                        {
                            nLength = Count * 2;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength / 2; i++)
                        {
                            byte[] b_value = EndianChecker.GetBytes(i < ushorts.Length ? ushorts[i] : (ushort)0);
                            b_value.CopyTo(itemBytes, 1 + lengthBytes.Length + i * 2);
                        }
                        break;
                    }
                case ItemFormatCode.U4:     //4 Byte unsigned Integer
                    {
                        uint[] uints = (uint[])Value;

                        if (FixedCount == false && uints.Length < Count)
                        {
                            nLength = uints.Length * 4;
                        }
                        else
                        {
                            nLength = Count * 4;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength / 4; i++)
                        {
                            byte[] b_value = EndianChecker.GetBytes(i < uints.Length ? uints[i] : 0);
                            b_value.CopyTo(itemBytes, 1 + lengthBytes.Length + i * 4);
                        }
                        break;
                    }
                case ItemFormatCode.U8:     //8 Byte unsigned Integer
                    {
                        ulong[] ulongs = (ulong[])Value;

                        if (FixedCount == false && ulongs.Length < Count)
                        {
                            nLength = ulongs.Length * 8;
                        }
                        else
                        {
                            nLength = Count * 8;
                        }

                        lengthBytes = GetLengthBytes(nLength);
                        itemBytes = new byte[1 + lengthBytes.Length + nLength];
                        itemBytes[0] = (byte)(FormatCode | (ItemFormatCode)lengthBytes.Length);
                        for (int i = 0; i < lengthBytes.Length; i++)
                        {
                            itemBytes[1 + i] = lengthBytes[i];
                        }
                        for (int i = 0; i < nLength / 8; i++)
                        {
                            byte[] b_value = EndianChecker.GetBytes(i < ulongs.Length ? ulongs[i] : (ulong)0);
                            b_value.CopyTo(itemBytes, 1 + lengthBytes.Length + i * 8);
                        }
                        break;
                    }
                case ItemFormatCode.Any:
                    {
                        // Any cannot be encoded: ErrMSG is set and no bytes are produced for this
                        // item, since itemBytes stays null.
                        ErrMSG = "Any Type Not Support Send";
                        break;
                    }
                default:
                    break;
            }
            // This item's array is added before any child's, which keeps the output in pre-order:
            // list header first, then its children.
            encodedBytes.Add(itemBytes);
            if (FormatCode == ItemFormatCode.L)
            {
                foreach (SecsItem item in Items)
                {
                    // Children are encoded recursively and their arrays appended in order, so
                    // nested lists come out depth first.
                    List<byte[]> bytesList = item.GetBytes(out ErrMSG);
                    encodedBytes.AddRange(bytesList);
                }
            }
            return encodedBytes;
        }

        /// <summary>
        /// Picks the smallest of 1, 2 or 3 bytes that holds the length and copies that many
        /// trailing bytes of the four-byte form. That yields the low-order bytes only if the
        /// four-byte form puts the most significant byte first. Examples: 200 → 1 byte, 300
        /// (0x012C) → 2 bytes, 70000 → 3 bytes, and 0 gives one zero byte.
        /// </summary>
        internal byte[] GetLengthBytes(int length)
        {
            byte[] lengthBytes = null;
            byte[] itemLength = EndianChecker.GetBytes(length);
            if (length > 0xFFFF)
            {
                lengthBytes = new byte[3];
                Array.Copy(itemLength, 1, lengthBytes, 0, 3);
            }
            else if (length > 0xFF)
            {
                lengthBytes = new byte[2];
                Array.Copy(itemLength, 2, lengthBytes, 0, 2);
            }
            else
            {
                lengthBytes = new byte[1];
                Array.Copy(itemLength, 3, lengthBytes, 0, 1);
            }

            return lengthBytes;
        }

        /// <summary>
        /// Reads one item starting at buffer[index] and, for a list, all its children. index is
        /// passed by ref and, on success, ends just after the item, so items can be decoded back to
        /// back. On failure false is returned, the reason goes into ErrorDescription of the item
        /// that failed, and index is left where reading stopped.
        /// </summary>
        internal bool Decode(byte[] buffer, ref int index)
        {
            bool result = false;
            if (index >= buffer.Length)
            {
                ErrorDescription = string.Format("Buffer overflow, current index={0}, buffer length={1}.", index, buffer.Length);
                return result;
            }

            // The format byte splits into the format code (upper six bits) and the number of
            // length bytes (lower two bits); for example, 0x41 gives format value 0x40 and one
            // length byte.
            FormatCode = (ItemFormatCode)(buffer[index] & 0xFC); //item value bits: 1111 1100b

            int lengthBytes = (int)(buffer[index] & 0x03); //item body length bytes count bits: 0000 0011b

            // index now points at the first length byte.
            index++;
            // Zero length bytes is rejected, so a header always takes 2 to 4 bytes.
            if (lengthBytes == 0)
            {
                ErrorDescription = string.Format("Item length byte count is zero, current index={0}.", index - 1);
                return result;
            }

            if (lengthBytes > buffer.Length - index)
            {
                ErrorDescription = string.Format("Buffer overflow, current index={0}, buffer length={1}.", index, buffer.Length);
                return result;
            }

            byte[] encodedBytes = new byte[4];
            // The 1 to 3 length bytes are right-aligned in a zeroed four-byte buffer, so 0x01 0x2C
            // reads as 300.
            Array.Copy(buffer, index, encodedBytes, 4 - lengthBytes, lengthBytes);
            int itemLength = EndianChecker.ToInt32(encodedBytes, 0);
            // index now points at the first body byte.
            index += lengthBytes;

            // The body must fit in the remaining buffer. For a list the length is a child count,
            // so this check only bounds it by the remaining bytes.
            if (itemLength < 0 || itemLength > buffer.Length - index)
            {
                ErrorDescription = string.Format("Buffer overflow, item length={0}, current index={1}, buffer length={2}.", itemLength, index, buffer.Length);
                return result;
            }

            switch (FormatCode)
            {
                case ItemFormatCode.L:  //List 
                    // Count holds the child count, and the same number is also stored as the
                    // value.
                    Count = itemLength;
                    int vv = Count;
                    Value = vv;
                    break;
                case ItemFormatCode.A:  //ASCII                                    
                    // Count keeps the full byte length, but the text stops at the first zero byte.
                    // Example: body 'HEL' 0x00 0x00 gives Count 5 and raw bytes 'HEL' in
                    // OriginalData; Value then returns 'HEL' while the stored field is padded to
                    // 'HEL  '.
                    Count = itemLength;
                    int ncount = 0;
                    for (int i = 0; i < Count; i++)
                    {
                        if (buffer[index + i] == 0x00) break;
                        ncount++;
                    }
                    int cntRead = ncount < Count ? ncount : Count;
                    // Decoded with the encoding set on this item at decode time. CopyNameTo can
                    // later change it, and the Value getter then re-decodes OriginalData with the
                    // new encoding.
                    Value = ASCIIChecker.GetEncoding(characterEncoding).GetString(buffer, index, cntRead);
                    OriginalData = new byte[cntRead];
                    Array.Copy(buffer, index, OriginalData, 0, cntRead);
                    break;
                case ItemFormatCode.B:  //Binary
                {
                    // B and U1 copy the body as bytes, and Count equals the byte length.
                    Count = itemLength;
                    byte[] bytes = new byte[Count];
                    for (int i = 0; i < Count; i++)
                    {
                        bytes[i] = buffer[index + i];
                    }
                    Value = bytes;
                    break;
                }
                    
                case ItemFormatCode.BOOL: //Boolean
                        {
                            Count = itemLength;
                            bool[] bools = new bool[Count];
                            for (int i = 0; i < Count; i++)
                            {
                                // Only 0x01 is read as true; any other byte is false.
                                bools[i] = buffer[index + i] == 0x01 ? true : false;
                            }
                            Value = bools;
                            break;
                        }
                case ItemFormatCode.F4:     //Float 4 byte
                        {
                            // Multi-byte formats reject a length that is not a whole number of
                            // elements, and Count becomes the element count: 12 bytes of F4 give
                            // Count 3.
                            if (itemLength % 4 != 0)
                            {
                                ErrorDescription = string.Format("F4, Invalid item length={0}, current index={1}.", itemLength, index);
                                return result;
                            }

                            Count = itemLength / 4;
                            float[] floats = new float[Count];
                            for (int i = 0; i < Count; i++)
                            {
                                // Each element is read through EndianChecker at its 4-byte offset
                                // from the body start.
                                floats[i] = EndianChecker.ToSingle(buffer, index + i * 4);
                            }

                            Value = floats;
                            break;
                        }
                case ItemFormatCode.F8:     //Float 8 byte
                        {
                            if (itemLength % 8 != 0)
                            {
                                ErrorDescription = string.Format("F8, Invalid item length={0}, current index={1}.", itemLength, index);
                                return result;
                            }

                            Count = itemLength / 8;
                            double[] doubles = new double[Count];
                            for (int i = 0; i < Count; i++)
                            {
                                doubles[i] = EndianChecker.ToDouble(buffer, index + i * 8);
                            }
                            Value = doubles;
                            break;
                        }
                case ItemFormatCode.I1:     //1 Byte Signed Integer
                        {
                            Count = itemLength;
                            sbyte[] sbytes = new sbyte[Count];
                            for (int i = 0; i < Count; i++)
                            {
                                sbytes[i] = (sbyte)buffer[index + i];
                            }
                            Value = sbytes;
                            break;
                        }
                case ItemFormatCode.I2:     //2 Byte Signed Integer
                        {
                            if (itemLength % 2 != 0)
                            {
                                ErrorDescription = string.Format("I2, Invalid item length={0}, current index={1}.", itemLength, index);
                                return result;
                            }
                            Count = itemLength / 2;
                            short[] shorts = new short[Count];
                            for (int i = 0; i < Count; i++)
                            {
                                shorts[i] = EndianChecker.ToInt16(buffer, index + i * 2);
                            }
                            Value = shorts;
                            break;
                        }
                case ItemFormatCode.I4:     //4 Byte Signed Integer
                        {
                            if (itemLength % 4 != 0)
                            {
                                ErrorDescription = string.Format("I4, Invalid item length={0}, current index={1}.", itemLength, index);
                                return result;
                            }
                            Count = itemLength / 4;
                            int[] ints = new int[Count];
                            for (int i = 0; i < Count; i++)
                            {
                                ints[i] = EndianChecker.ToInt32(buffer, index + i * 4);
                            }
                            Value = ints;
                            break;
                        }
                case ItemFormatCode.I8:     //8 Byte Signed Integer
                        {
                            if (itemLength % 8 != 0)
                            {
                                ErrorDescription = string.Format("I8, Invalid item length={0}, current index={1}.", itemLength, index);
                                return result;
                            }
                            Count = itemLength / 8;
                            Int64[] longs = new Int64[Count];
                            for (int i = 0; i < Count; i++)
                            {
                                longs[i] = EndianChecker.ToInt64(buffer, index + i * 8);
                            }
                            Value = longs;
                            break;
                        }
                case ItemFormatCode.U1:     //1 Byte unsigned Integer == BYTE TYPE == Binary
                        {
                            Count = itemLength;
                            byte[] bytes = new byte[Count];
                            for (int i = 0; i < Count; i++)
                            {
                                bytes[i] = buffer[index + i];
                            }
                            Value = bytes;
                            break;
                        }
                case ItemFormatCode.U2:     //2 Byte unsigned Integer
                        {
                            if (itemLength % 2 != 0)
                            {
                                ErrorDescription = string.Format("U2, Invalid item length={0}, current index={1}.", itemLength, index);
                                return result;
                            }
                            Count = itemLength / 2;
                            ushort[] ushorts = new ushort[Count];
                            for (int i = 0; i < Count; i++)
                            {
                                ushorts[i] = EndianChecker.ToUInt16(buffer, index + i * 2);
                            }
                            Value = ushorts;
                            break;
                        }
                case ItemFormatCode.U4:     //4 Byte unsigned Integer
                        {
                            if (itemLength % 4 != 0)
                            {
                                ErrorDescription = string.Format("U4, Invalid item length={0}, current index={1}.", itemLength, index);
                                return result;
                            }
                            Count = itemLength / 4;
                            uint[] uints = new uint[Count];
                            for (int i = 0; i < Count; i++)
                            {
                                uints[i] = EndianChecker.ToUInt32(buffer, index + i * 4);
                            }
                            Value = uints;
                            break;
                        }
                case ItemFormatCode.U8:     //8 Byte unsigned Integer
                        {
                            if (itemLength % 8 != 0)
                            {
                                ErrorDescription = string.Format("U8, Invalid item length={0}, current index={1}.", itemLength, index);
                                return result;
                            }
                            Count = itemLength / 8;
                            ulong[] ulongs = new ulong[Count];
                            for (int i = 0; i < Count; i++)
                            {
                                ulongs[i] = EndianChecker.ToUInt64(buffer, index + i * 8);
                            }
                            Value = ulongs;
                            break;
                        }
                default:
                        {
                            // An unknown format code stops decoding with an error on this item.
                            ErrorDescription = string.Format("Unknown item FormatCode={0}, current index={1}.", FormatCode, index);
                            return result;
                        }
            }

            // Each child is added before it is decoded, so on failure the partly decoded child
            // stays in Items and carries the error; the loop stops at the first failure.
            if (FormatCode == ItemFormatCode.L)
            {
                for (int i = 0; i < Count; i++)
                {
                    SecsItem item = new SecsItem();
                    Items.Add(item);

                    result = item.Decode(buffer, ref index);
                    if (result == false) return result;
                }
            }
            else
            {
                // Non-list items skip their whole body, including any text bytes after a zero.
                index += itemLength;
            }
            result = true;
            return result;
        }

        /// <summary>
        /// Checks a received item against this definition item and returns the first mismatch
        /// found, or None. Messages are written to the received item, which is why its summary
        /// appears in them.
        /// </summary>
        internal ErrorCode CompareTo(SecsItem item)
        {
            try
            {
                // An empty assignment cascades through the setter and clears the errors on this
                // whole definition tree before comparing.
                ErrorDescription = string.Empty;

                // A definition of Any accepts every format, count and content, because it skips
                // this check and both count branches below.
                if (FormatCode != ItemFormatCode.Any && FormatCode != item.FormatCode)
                {
                    // Cleared first so the item in the message renders as its summary.
                    item.errorDescription = "";
                    item.ErrorDescription = string.Format("{0}, Item format mismatch. Set={1}, Actual={2}.", item, FormatCode, item.FormatCode);
                    return ErrorCode.InvalidItemFormat;
                }

                // Fixed count: the counts must be equal, and list children are then compared
                // pairwise by position. For non-list items only the count is compared, not the
                // values.
                if (FixedCount == true && FormatCode != ItemFormatCode.Any)
                {
                    if (Count != item.Count)
                    {
                        item.errorDescription = "";
                        item.ErrorDescription = string.Format("{0}, Item count mismatch. Set={1}, Actual={2}.", item, Count, item.Count);
                        return ErrorCode.InvalidItemLength;
                    }

                    switch (FormatCode)
                    {
                        case ItemFormatCode.L:  //List
                            {
                                // Runs over the definition's children and indexes the received
                                // ones at the same positions, which the equal counts line up.
                                for (int i = 0; i < Items.Count; i++)
                                {
                                    ErrorCode result = Items[i].CompareTo(item.Items[i]);
                                    if (result != ErrorCode.None)
                                    {
                                        return result;
                                    }
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
                else
                {
                    // Variable count: the definition's Count is a maximum. Example: A [10V]
                    // accepts 0 to 10 bytes and rejects 11.
                    if (FormatCode.Equals(ItemFormatCode.Any) == false)
                    {
                        if (Count < item.Count)
                        {
                            item.errorDescription = "";
                            item.ErrorDescription = string.Format("{0}, Invalid Item Length. Variable Maximum Set(Non fixed)={1}, Actual={2}.", item, Count, item.Count);
                            return ErrorCode.InvalidItemLength;
                        }

                        switch (item.FormatCode)
                        {
                            case ItemFormatCode.L:
                                {
                                    // A received list with count 0 must carry no children.
                                    int cnt = item.Count;
                                    //recv value==0
                                    if (cnt == 0)
                                    {
                                        if (item.Items.Count > 0)
                                        {
                                            item.errorDescription = "";
                                            item.ErrorDescription = string.Format("{0}, Invalid Item Length. Set={1}, Actual={2}.", item, Count, item.Count);
                                            return ErrorCode.InvalidItemLength;
                                        }
                                        return ErrorCode.None;
                                    }

                                    //recv value > 0
                                    var itemDef = this.Items[0];

                                    // Every received child is compared with the definition's first
                                    // child, so a variable list definition must hold at least one
                                    // child, or the indexing throws. Example: L [5V] with one U4
                                    // child accepts a list of up to 5 children as long as each is
                                    // U4.
                                    for (int i = 0; i < item.Items.Count; i++)
                                    {
                                        ErrorCode result = itemDef.CompareTo(item.Items[i]);
                                        if (result != ErrorCode.None)
                                        {
                                            return result;
                                        }
                                    }
                                    break;
                                }
                            default:
                                break;
                        }
                    }

                    return ErrorCode.None;
                }
                return ErrorCode.None;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies metadata from a definition onto this received item after a match: name,
        /// FixedCount, value dictionary (shared, not copied) and encoding.
        /// </summary>
        internal void CopyNameTo(SecsItem definition)
        {
            Name = definition.Name;
            FixedCount = definition.FixedCount;
            ItemDictionary = definition.ItemDictionary;
            // Assigning CharacterEncoding updates the encoding object before the next line uses
            // it.
            CharacterEncoding = definition.CharacterEncoding;
            // Re-assigning Value runs the setter again with the new FixedCount and encoding. For a
            // decoded text item the getter supplies the OriginalData text, so a variable-length
            // text gets its Count recomputed in the new encoding.
            Value = Value;
            // Children take metadata from the definition child at the same position for a fixed
            // list, or from the first definition child for a variable one, matching CompareTo, so
            // that definition child must exist. Leaf children get name, dictionary and encoding
            // only; the recursive call, which also copies FixedCount and re-assigns Value, runs
            // just for children that have children of their own.
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].Name = definition.Items[FixedCount ? i : 0].Name;
                Items[i].ItemDictionary = definition.Items[FixedCount ? i : 0].ItemDictionary;
                Items[i].CharacterEncoding = definition.Items[FixedCount ? i : 0].CharacterEncoding;
                if (Items[i].Items.Count > 0)
                {
                    Items[i].CopyNameTo(definition.Items[FixedCount ? i : 0]);
                }
            }
        }

        /// <summary>
        /// Checks this item and, for a list, its first Count children recursively. It stops at the
        /// first problem, writes it to ErrorDescription of the item at fault and returns false.
        /// </summary>
        internal bool Validate()
        {
            if (FormatCode == ItemFormatCode.L)  // List
            {
                // A list must already hold at least Count children; more are allowed.
                if (Count > Items.Count)
                {
                    errorDescription = "";
                    ErrorDescription = string.Format("{0}, List count mismatch. Set={1}, Actual={2}.", this, Count, Items.Count);
                    return false;
                }
                // Children beyond Count are not validated.
                for (int i = 0; i < Count; i++)
                {
                    SecsItem item = Items[i];
                    if (item == null)
                    {
                        errorDescription = "";
                        ErrorDescription = string.Format("{0}, {1}th subitem is null.", this, i);
                        return false;
                    }

                    if (item.Validate() == false) return false;
                }
            }
            else
            {
                // Non-list items: Count may not be negative, a non-zero Count needs a value, and a
                // zero Count replaces the value with an empty one.
                if (Count < 0)
                {
                    errorDescription = "";
                    ErrorDescription = string.Format("{0}, Invalid item length={1}.", this, Count);
                    return false;
                }
                if (Count != 0)
                {
                    if (Value == null)
                    {
                        errorDescription = "";
                        ErrorDescription = string.Format("{0}, Item value is null.", this);
                        return false;
                    }
                }
                else
                {
                    switch (FormatCode)
                    {
                        case ItemFormatCode.A:  //ASCII
                        case ItemFormatCode.MultibyteCharacter: //Multi-Byte character
                            {
                                // Text gets an empty string, which the Value setter leaves empty
                                // because Count is 0.
                                Value = "";
                                break;
                            }
                        case ItemFormatCode.B:  //Binary
                            {
                                Value = new bool[0];
                                break;
                            }
                        case ItemFormatCode.BOOL:   //Boolean
                            {
                                Value = new bool[0];
                                break;
                            }
                        case ItemFormatCode.F4: //Float 4 byte
                        case ItemFormatCode.F8: //Float 8 byte
                            {
                                Value = new double[0];
                                break;
                            }
                        case ItemFormatCode.I1: //1 Byte Signed Integer
                        case ItemFormatCode.I2: //2 Byte Signed Integer
                        case ItemFormatCode.I4: //4 Byte Signed Integer
                        case ItemFormatCode.I8: //8 Byte Signed Integer
                            {
                                Value = new Int64[0];
                                break;
                            }
                        case ItemFormatCode.U1: //1 Byte unsigned Integer == Binary
                        case ItemFormatCode.U2: //2 Byte unsigned Integer
                        case ItemFormatCode.U4: //4 Byte unsigned Integer
                        case ItemFormatCode.U8: //8 Byte unsigned Integer
                            {
                                Value = new ulong[0];
                                break;
                            }
                        default:
                            break;
                    }
                }

                //ASCII string length shouldn't be greater than Count.
                try
                {
                    // A value whose runtime type does not match the cast chosen for its format
                    // lands in the catch below and is reported as a type and value mismatch.
                    int len = 0;
                    switch (FormatCode)
                    {
                        case ItemFormatCode.A:
                        case ItemFormatCode.MultibyteCharacter:
                            {
                                len = ((string)Value).Length;
                                break;
                            }
                        case ItemFormatCode.B:
                            {
                                len = ((byte[])Value).Length;
                                break;
                            }
                        case ItemFormatCode.BOOL:
                            {
                                len = ((bool[])Value).Length;
                                break;
                            }
                        case ItemFormatCode.F8:
                        case ItemFormatCode.F4:
                            {
                                len = ((double[])Value).Length;
                                break;
                            }
                        case ItemFormatCode.I8:
                        case ItemFormatCode.I4:
                        case ItemFormatCode.I1:
                        case ItemFormatCode.I2:
                            {
                                len = ((Int64[])Value).Length;
                                break;
                            }

                        case ItemFormatCode.U8:
                        case ItemFormatCode.U1:
                        case ItemFormatCode.U2:
                        case ItemFormatCode.U4:
                            {
                                len = ((UInt64[])Value).Length;
                                break;
                            }
                        default:
                            break;
                    }

                    // Example: Count 2 with a three-element value fails with Set=2, Actual=3.
                    if (Count < len)
                    {
                        errorDescription = "";
                        ErrorDescription = string.Format("{0}, Item count mismatch. Set={1}, Actual={2}.", this, Count, len);
                        return false;
                    }
                }
                catch
                {
                    errorDescription = "";
                    ErrorDescription = string.Format("Item type & value mismatch. FormatCode={0}, Value={1}.", FormatCode, Value.ToString());
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Delegates to the value, so the value must be set.
        /// </summary>
        public Type GetSystemType()
        {
            return Value.GetSystemType();
        }
        #endregion

        #region Add & Insert

        /// <summary>
        /// For a list, Count is a capacity set beforehand, and adding when the list already holds
        /// Count children throws. Example: Count 2 with two children makes the next Add fail.
        /// Non-list items are not checked.
        /// </summary>
        void listAddPreCheck()
        {
            if (FormatCode.Equals(ItemFormatCode.L) && Count <= Items.Count)
            {
                throw new ArgumentException(string.Format("{0}, Items Count mismatch. Set={1}", Name, Count));
            }
        }

        /// <summary>
        /// Of the Add overloads, only this one sets Parent; the overloads that build a new item
        /// leave it unset.
        /// </summary>
        public SecsItem Add(SecsItem item)
        {
            listAddPreCheck();
            item.Parent = this;
            Items.Add(item);
            return item;
        }
        public SecsItem Add(string name, ItemFormatCode format)
        {
            listAddPreCheck();
            // Builds the child with count 0 and no value, so its Count must be raised before it
            // can hold one.
            return Items.Add(new SecsItem(name, format, 0));
        }
        public SecsItem Add(ItemFormatCode format)
        {
            listAddPreCheck();
            return Items.Add(new SecsItem(format, 0));
        }
        public SecsItem Add(ItemFormatCode format, int count, object value = null)
        {
            listAddPreCheck();
            return Items.Add(new SecsItem(format, count, value));
        }
        public SecsItem Add(string name, ItemFormatCode format, int count, object value = null)
        {
            listAddPreCheck();
            return Items.Add(new SecsItem(name, format, count, value));
        }
        /// <summary>
        /// Insert skips the capacity check but does set Parent.
        /// </summary>
        public void Insert(int Index, SecsItem item)
        {
            item.Parent = this;
            Items.Insert(Index, item);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// List Format 여부
        /// </summary>
        public bool IsList
        {
            get
            {
                return FormatCode.Equals(ItemFormatCode.L);
            }
        }

        /// <summary>
        /// The ErrorDescription setter already clears the subtree; the explicit recursion repeats
        /// the clear at every level.
        /// </summary>
        internal void ClearErrorDescription()
        {
            ErrorDescription = "";
            foreach (var item in Items)
            {
                item.ClearErrorDescription();
            }
        }
        #endregion

        /// <summary>
        /// Back reference set by Add(SecsItem) and Insert. It is excluded from XML so that
        /// serializing a tree does not meet a reference cycle.
        /// </summary>
        [XmlIgnore]
        public SecsItem Parent { get; set; }
    }
}
