namespace SELTEVIA.Hsms.Utils
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Diagnostics;
    using SELTEVIA.Hsms.SECSII;
    #endregion
    /// <summary>
    /// Represents SECS Message. This class contains and operates SECS items. Each message has a stream number and a function number.
    /// </summary>
    #region SECSMessage Parameters
    //Stream: Up to 127 types of streams.
    //Function: Up to 254 types of function codes in each stream number.
    //Wait Bit: Wait for reply message.
    //System Bytes: Sets system bytes.
    //Device ID: Sets device ID. In the HSMS communication, this ID is same as session ID.
    //Direction: Message sending direction.
    //Reply Expected: Type of reply expected (Default:true)
    #endregion
    [Serializable]
    public class SimpleSecsMessage
    {
        #region Properties

        /// <summary>
        /// SECS Stream
        /// </summary>
        public int Stream { get; set; }

        /// <summary>
        /// SECS Function
        /// </summary>
        public int Function { get; set; }

        /// <summary>
        /// SECS WaitBit (Default:false)
        /// </summary>
        public bool WaitBit { get; set; }

        /// <summary>
        /// SECS System Bytes
        /// </summary>
        public uint SystemBytes { get; set; }

        /// <summary>
        /// SECS Device ID
        /// </summary>
        public int DeviceID { get; set; }

        /// <summary>
        /// SECS Message sending direction (Default:Both)
        /// </summary>
        public MessageDirection Direction { get; set; }

        /// <summary>
        /// Undefined message flag (Default:false)
        /// </summary>
        public bool UndefinedMessage { get; set; }

        /// <summary>
        /// Automatic reply flag (Default:false)
        /// </summary>
        public bool AutoReply { get; set; }

        /// <summary>
        /// Log level (Default:Full)
        /// </summary>
        public MessageLogLevel LogLevel { get; set; }

        /// <summary>
        /// SECS Items
        /// </summary>
        public List<SimpleSecsItem> Items { get; private set; }

        /// <summary>
        /// SML text of the message
        /// </summary>
        public string SML
        {
            // The message is converted to a SecsMessage on each read, so every call rebuilds the
            // whole item tree.
            get { return ((SecsMessage)this).SML; }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Current position index
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _currentItemIndex;
        #endregion

        #region  Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SimpleSecsMessage()
        {
            this.Items = new List<SimpleSecsItem>();
            this.LogLevel = MessageLogLevel.Full;
            this.AutoReply = false;
            this.UndefinedMessage = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <param name="function">Function</param>
        /// <param name="waitBit">Wait bit</param>
        /// <param name="deviceID">Device ID</param>
        public SimpleSecsMessage(int stream, int function, bool waitBit, int deviceID)
            : this()
        {
            // Streams 0 to 126 are accepted. 127 and above are rejected.
            if (stream < 0 || stream >= 127)
            {
                throw new InvalidOperationException(string.Format("Invalid stream:{0}.", stream));
            }
            // Functions 1 to 254 are accepted, which rejects 0 and 255 and above.
            if (function <= 0 || function >= 255)
            {
                throw new InvalidOperationException(string.Format("Invalid function:{0}.", function));
            }
            // Device ID must be non-negative. There is no upper bound checked here.
            if (deviceID < 0)
            {
                throw new InvalidOperationException(string.Format("Invalid device id:{0}.", deviceID));
            }
            this.Stream = stream;
            this.Function = function;
            this.WaitBit = waitBit;
            this.DeviceID = deviceID;
            this.AutoReply = false;
            this.UndefinedMessage = false;
        }

        /// <summary>
        /// Constructor (Secondary message)
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <param name="function">Function</param>
        /// <param name="systemBytes">System bytes</param>
        public SimpleSecsMessage(int stream, int function, uint systemBytes)
            : this()
        {
            // Same range checks as the primary constructor. Device ID and wait bit stay at their
            // defaults for a reply.
            if (stream < 0 || stream >= 127)
            {
                throw new InvalidOperationException(string.Format("Invalid stream:{0}.", stream));
            }
            if (function <= 0 || function >= 255)
            {
                throw new InvalidOperationException(string.Format("Invalid function:{0}.", function));
            }
            this.Stream = stream;
            this.Function = function;
            this.SystemBytes = systemBytes;
            this.AutoReply = false;
            this.Direction = MessageDirection.Both;
            this.UndefinedMessage = false;
        }
        #endregion

        #region Operators

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>S(Stream)F(Function)[ W].</returns>
        public override string ToString()
        {
            if (this.WaitBit)
            {
                return string.Format("S{0}F{1} W", this.Stream, this.Function);
            }
            return string.Format("S{0}F{1}", this.Stream, this.Function);
        }
        #endregion

        #region Methods

        #region SECS Item Methods
        /// <summary>
        /// Add SECS List item
        /// </summary>
        /// <param name="count">SECS list item count</param>
        /// <returns>SECS List item</returns>
        public SimpleSecsItem AddList(int count)
        {
            if (count < 0)
            {
                throw new InvalidOperationException(string.Format("Invalid list:{0}.", count));
            }
            // 16777215 is the largest value three length bytes can hold, which caps how many
            // children a list can declare.
            if (count > 16777215)
            {
                throw new InvalidOperationException(string.Format("Invalid list:{0}.", count));
            }
            // A list is stored flat. Its Count children are the items added right after it, so
            // they must be added in order and in that number for the conversion to SecsMessage to
            // nest them correctly.
            SimpleSecsItem item = new SimpleSecsItem() { FormatCode = ItemFormatCode.L, Count = count };
            Items.Add(item);
            return item;
        }

        /// <summary>
        /// Get SECS Item as SECS list
        /// </summary>
        /// <returns>The item's count</returns>
        public int GetList()
        {
            // Only the list header is consumed. The caller then reads the Count children one by
            // one in order.
            SimpleSecsItem item = GetItem(ItemFormatCode.L);
            return item.Count;
        }

        /// <summary>
        /// Add SECS Binary item
        /// </summary>
        /// <param name="value">SECS binary item value</param>
        public void AddBinary(Byte value)
        {
            AddBinary(1, new Byte[] { value });
        }

        /// <summary>
        /// Add SECS Binary item
        /// </summary>
        /// <param name="value">SECS binary item value</param>
        public void AddBinary(Byte[] value)
        {
            AddBinary(value.Length, value);
        }

        /// <summary>
        /// Add SECS Binary item
        /// </summary>
        /// <param name="count">SECS binary item count</param>
        /// <param name="value">SECS binary item value</param>
        public void AddBinary(int count, Byte[] value)
        {
            // Count is not checked against the array length. The explicit count overloads trust
            // the caller.
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.B, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS binary,the first item value
        /// </summary>
        /// <returns></returns>
        public Byte GetBinary()
        {
            return GetBinary(0);
        }

        /// <summary>
        /// Get SECS Item as SECS binary
        /// </summary>
        /// <returns></returns>
        public Byte GetBinary(int position)
        {
            // The position indexes into the array of the current item, and the cursor advances
            // even when only one element is read, so reading two positions of the same array needs
            // a rewind.
            Byte value = ((Byte[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS binary array
        /// </summary>
        /// <returns></returns>
        public Byte[] GetBinaryArray()
        {
            return (Byte[])GetItem().Value;
        }

        /// <summary>
        /// Add SECS Boolean item
        /// </summary>
        /// <param name="value">SECS Boolean item value</param>
        public void AddBoolean(bool value)
        {
            AddBoolean(1, new Boolean[] { value });
        }

        /// <summary>
        /// Add SECS Boolean item
        /// </summary>
        /// <param name="value">SECS Boolean item value</param>
        public void AddBoolean(Boolean[] value)
        {
            AddBoolean(value.Length, value);
        }

        /// <summary>
        /// Add SECS Boolean item
        /// </summary>
        /// <param name="count">SECS Boolean item count</param>
        /// <param name="value">SECS Boolean item value</param>
        public void AddBoolean(int count, Boolean[] value)
        {
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.BOOL, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS Boolean, the first item value
        /// </summary>
        public bool GetBoolean()
        {
            return GetBoolean(0);
        }

        /// <summary>
        /// Get SECS Item as SECS Boolean
        /// </summary>
        public bool GetBoolean(int position)
        {
            bool value = ((Boolean[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS Boolean array
        /// </summary>
        /// <returns></returns>
        public Boolean[] GetBooleanArray()
        {
            return (Boolean[])GetItem().Value;
        }

        ///AddAscii
        /// <summary>
        /// Add SECS Ascii item
        /// </summary>
        /// <param name="value">SECS Ascii item value</param>
        public void AddAscii(String value)
        {
            // Count is the character length, so AddAscii pads or cuts nothing.
            AddAscii(value.Length, value);
        }

        /// <summary>
        /// Add SECS ascii item
        /// </summary>
        /// <param name="count">SECS ascii item count</param>
        /// <param name="value">SECS ascii item value</param>
        public void AddAscii(int count, String value)
        {
            Items.Add(
                new SimpleSecsItem()
                {
                    FormatCode = ItemFormatCode.A,
                    Count = count,
                    Value = (value.Length <= count) ? value.PadRight(count, ' ') : value.Remove(count)
                });
        }

        /// <summary>
        /// Get SECS Item as SECS Ascii
        /// </summary>
        /// <returns></returns>
        public String GetAscii()
        {
            return (String)GetItem(ItemFormatCode.A).Value;
        }

        ///AddJis8
        /// <summary>
        /// Add SECS JIS-8 item
        /// </summary>
        /// <param name="value">JIS-8 item value</param>
        public void AddJis8(String value)
        {
            // Count is the character length, not the encoded byte length.
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.Jis8, Count = value.Length, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS JIS-8
        /// </summary>
        /// <returns></returns>
        public String GetJis8()
        {
            return (String)GetItem(ItemFormatCode.Jis8).Value;
        }

        ///AddI1
        /// <summary>
        /// Add SECS signed 1 byte integer item
        /// </summary>
        /// <param name="value">SECS signed 1 byte integer item value</param>
        public void AddI1(SByte value)
        {
            AddI1(1, new SByte[] { value });
        }

        /// <summary>
        /// Add SECS signed 1 byte integer item
        /// </summary>
        /// <param name="value">SECS signed 1 byte integer item value</param>
        public void AddI1(SByte[] value)
        {
            AddI1(value.Length, value);
        }

        /// <summary>
        /// Add SECS signed 1 byte integer item
        /// </summary>
        /// <param name="count">SECS signed 1 byte integer item count</param>
        /// <param name="value">SECS signed 1 byte integer item value</param>
        public void AddI1(int count, SByte[] value)
        {
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.I1, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS signed 1 byte integer
        /// </summary>
        /// <returns></returns>
        public SByte GetI1()
        {
            return GetI1(0);
        }

        /// <summary>
        /// Get SECS Item as SECS signed 1 byte integer
        /// </summary>
        /// <returns></returns>
        public SByte GetI1(int position)
        {
            SByte value = ((SByte[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS signed 1 byte integer array
        /// </summary>
        /// <returns></returns>
        public SByte[] GetI1Array()
        {
            return (SByte[])GetItem().Value;
        }

        ///AddI2
        /// <summary>
        /// Add SECS signed 2 byte integer item
        /// </summary>
        /// <param name="value">SECS signed 2 byte integer item value</param>
        public void AddI2(Int16 value)
        {
            AddI2(1, new Int16[] { value });
        }

        /// <summary>
        /// Add SECS signed 2 byte integer item
        /// </summary>
        /// <param name="value">SECS signed 2 byte integer item value</param>
        public void AddI2(Int16[] value)
        {
            AddI2(value.Length, value);
        }

        /// <summary>
        /// Add SECS signed 2 byte integer item
        /// </summary>
        /// <param name="count">SECS signed 2 byte integer item count</param>
        /// <param name="value">SECS signed 2 byte integer item value</param>
        public void AddI2(int count, params Int16[] value)
        {
            // Because of params, AddI2(3, a, b, c) also works, but the count is still taken as
            // given.
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.I2, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS signed 2 byte
        /// </summary>
        /// <returns></returns>
        public Int16 GetI2()
        {
            return GetI2(0);
        }

        /// <summary>
        /// Get SECS Item as SECS signed 2 byte
        /// </summary>
        /// <returns></returns>
        public Int16 GetI2(int position)
        {
            Int16 value = ((Int16[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS signed 2 byte integer array
        /// </summary>
        /// <returns></returns>
        public Int16[] GetI2Array()
        {
            return (Int16[])GetItem().Value;
        }

        ///AddI4
        /// <summary>
        /// Add SECS signed 4 byte integer item
        /// </summary>
        /// <param name="value">SECS signed 4 byte integer item value</param>
        public void AddI4(Int32 value)
        {
            AddI4(1, new Int32[] { value });
        }

        /// <summary>
        /// Add SECS signed 4 byte integer item
        /// </summary>
        /// <param name="value">SECS signed 4 byte integer item value</param>
        public void AddI4(Int32[] value)
        {
            AddI4(value.Length, value);
        }

        /// <summary>
        /// Add SECS signed 4 byte integer item
        /// </summary>
        /// <param name="count">SECS signed 4 byte integer item count</param>
        /// <param name="value">SECS signed 4 byte integer item value</param>
        public void AddI4(int count, Int32[] value)
        {
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.I4, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS signed 4 byte integer
        /// </summary>
        /// <returns></returns>
        public Int32 GetI4()
        {
            return GetI4(0);
        }

        /// <summary>
        /// Get SECS Item as SECS signed 4 byte integer
        /// </summary>
        /// <returns></returns>
        public Int32 GetI4(int position)
        {
            Int32 value = ((Int32[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS signed 4 byte integer array
        /// </summary>
        /// <returns></returns>
        public Int32[] GetI4Array()
        {
            return (Int32[])GetItem().Value;
        }

        ///AddI8
        /// <summary>
        /// Add SECS signed 8 byte integer item
        /// </summary>
        /// <param name="value">SECS signed 8 byte integer item value</param>
        public void AddI8(Int64 value)
        {
            AddI8(1, new Int64[] { value });
        }

        /// <summary>
        /// Add SECS signed 8 byte integer item
        /// </summary>
        /// <param name="value">SECS signed 8 byte integer item value</param>
        public void AddI8(Int64[] value)
        {
            AddI8(value.Length, value);
        }

        /// <summary>
        /// Add SECS signed 8 byte integer item
        /// </summary>
        /// <param name="count">SECS signed 8 byte integer item count</param>
        /// <param name="value">SECS signed 8 byte integer item value</param>
        public void AddI8(int count, Int64[] value)
        {
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.I8, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS signed 8 byte integer
        /// </summary>
        /// <returns></returns>
        public Int64 GetI8()
        {
            return GetI8(0);
        }

        /// <summary>
        /// Get SECS Item as SECS signed 8 byte integer
        /// </summary>
        /// <returns></returns>
        public Int64 GetI8(int position)
        {
            Int64 value = ((Int64[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS signed 8 byte integer array
        /// </summary>
        /// <returns></returns>
        public Int64[] GetI8Array()
        {
            return (Int64[])GetItem().Value;
        }

        ///AddU1
        /// <summary>
        /// Add SECS unsigned 1 byte integer item
        /// </summary>
        /// <param name="value">SECS unsigned 1 byte integer item value</param>
        public void AddU1(Byte value)
        {
            AddU1(1, new Byte[] { value });
        }

        /// <summary>
        /// Add SECS unsigned 1 byte integer item
        /// </summary>
        /// <param name="value">SECS unsigned 1 byte integer item value</param>
        public void AddU1(Byte[] value)
        {
            AddU1(value.Length, value);
        }

        /// <summary>
        /// Add SECS unsigned 1 byte integer item
        /// </summary>
        /// <param name="count">SECS unsigned 1 byte integer item count</param>
        /// <param name="value">SECS unsigned 1 byte integer item value</param>
        public void AddU1(int count, Byte[] value)
        {
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.U1, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 1 byte integer
        /// </summary>
        /// <returns></returns>
        public Byte GetU1()
        {
            return GetU1(0);
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 1 byte integer
        /// </summary>
        /// <returns></returns>
        public Byte GetU1(int position)
        {
            Byte value = ((Byte[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 1 byte integer array
        /// </summary>
        /// <returns></returns>
        public Byte[] GetU1Array()
        {
            return (Byte[])GetItem().Value;
        }

        ///AddU2
        /// <summary>
        /// Add SECS unsigned 2 byte integer item
        /// </summary>
        /// <param name="value">SECS unsigned 2 byte integer item value</param>
        public void AddU2(UInt16 value)
        {
            AddU2(1, new UInt16[] { value });
        }

        /// <summary>
        /// Add SECS unsigned 2 byte integer item
        /// </summary>
        /// <param name="value">SECS unsigned 2 byte integer item value</param>
        public void AddU2(UInt16[] value)
        {
            AddU2(value.Length, value);
        }

        /// <summary>
        /// Add SECS unsigned 2 byte integer item
        /// </summary>
        /// <param name="count">SECS unsigned 2 byte integer item count</param>
        /// <param name="value">SECS unsigned 2 byte integer item value</param>
        public void AddU2(int count, UInt16[] value)
        {
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.U2, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 2 byte integer
        /// </summary>
        /// <returns></returns>
        public UInt16 GetU2()
        {
            return GetU2(0);
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 2 byte integer
        /// </summary>
        /// <returns></returns>
        public UInt16 GetU2(int position)
        {
            UInt16 value = ((UInt16[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 2 byte integer array
        /// </summary>
        /// <returns></returns>
        public UInt16[] GetU2Array()
        {
            return (UInt16[])GetItem().Value;
        }

        ///AddU4
        /// <summary>
        /// Add SECS unsigned 4 byte integer item
        /// </summary>
        /// <param name="value">SECS unsigned 4 byte integer item value</param>
        public void AddU4(UInt32 value)
        {
            AddU4(1, new UInt32[] { value });
        }

        /// <summary>
        /// Add SECS unsigned 4 byte integer item
        /// </summary>
        /// <param name="value">SECS unsigned 4 byte integer item value</param>
        public void AddU4(UInt32[] value)
        {
            AddU4(value.Length, value);
        }

        /// <summary>
        /// Add SECS unsigned 4 byte integer item
        /// </summary>
        /// <param name="count">SECS unsigned 4 byte integer item count</param>
        /// <param name="value">SECS unsigned 4 byte integer item value</param>
        public void AddU4(int count, UInt32[] value)
        {
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.U4, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 4 byte integer
        /// </summary>
        /// <returns></returns>
        public UInt32 GetU4()
        {
            return GetU4(0);
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 4 byte integer
        /// </summary>
        /// <returns></returns>
        public UInt32 GetU4(int position)
        {
            UInt32 value = ((UInt32[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 4 byte integer array
        /// </summary>
        /// <returns></returns>
        public UInt32[] GetU4Array()
        {
            return (UInt32[])GetItem().Value;
        }

        ///AddU8
        /// <summary>
        /// Add SECS unsigned 8 byte integer item
        /// </summary>
        /// <param name="value">SECS unsigned 8 byte integer item value</param>
        public void AddU8(UInt64 value)
        {
            AddU8(1, new UInt64[] { value });
        }

        /// <summary>
        /// Add SECS unsigned 8 byte integer item
        /// </summary>
        /// <param name="value">SECS unsigned 8 byte integer item value</param>
        public void AddU8(UInt64[] value)
        {
            AddU8(value.Length, value);
        }

        /// <summary>
        /// Add SECS unsigned 8 byte integer item
        /// </summary>
        /// <param name="count">SECS unsigned 8 byte integer item count</param>
        /// <param name="value">SECS unsigned 8 byte integer item value</param>
        public void AddU8(int count, UInt64[] value)
        {
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.U8, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 8 byte integer
        /// </summary>
        /// <returns></returns>
        public UInt64 GetU8()
        {
            return GetU8(0);
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 8 byte integer
        /// </summary>
        /// <returns></returns>
        public UInt64 GetU8(int position)
        {
            UInt64 value = ((UInt64[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS unsigned 8 byte integer array
        /// </summary>
        /// <returns></returns>
        public UInt64[] GetU8Array()
        {
            return (UInt64[])GetItem().Value;
        }

        ///AddF4
        /// <summary>
        /// Add SECS 4 byte floating-point item
        /// </summary>
        /// <param name="value">SECS 4 byte floating-point item value</param>
        public void AddF4(Single value)
        {
            AddF4(1, new Single[] { value });
        }

        /// <summary>
        /// Add SECS 4 byte floating-point item
        /// </summary>
        /// <param name="value">SECS 4 byte floating-point item value</param>
        public void AddF4(Single[] value)
        {
            AddF4(value.Length, value);
        }

        /// <summary>
        /// Add SECS 4 byte floating-point item
        /// </summary>
        /// <param name="count">SECS 4 byte floating-point item count</param>
        /// <param name="value">SECS 4 byte floating-point item value</param>
        public void AddF4(int count, Single[] value)
        {
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.F4, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS 4 byte floating-point
        /// </summary>
        /// <returns></returns>
        public Single GetF4()
        {
            return GetF4(0);
        }

        /// <summary>
        /// Get SECS Item as SECS 4 byte floating-point
        /// </summary>
        /// <returns></returns>
        public Single GetF4(int position)
        {
            Single value = ((Single[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS 4 byte floating-point array
        /// </summary>
        /// <returns></returns>
        public Single[] GetF4Array()
        {
            return (Single[])GetItem().Value;
        }

        ///AddF8
        /// <summary>
        /// Add SECS 8 byte floating-point item
        /// </summary>
        /// <param name="value">SECS 8 byte floating-point item value</param>
        public void AddF8(Double value)
        {
            AddF8(1, new Double[] { value });
        }

        /// <summary>
        /// Add SECS 8 byte floating-point item
        /// </summary>
        /// <param name="value">SECS 8 byte floating-point item value</param>
        public void AddF8(Double[] value)
        {
            AddF8(value.Length, value);
        }

        /// <summary>
        /// Add SECS 8 byte floating-point item
        /// </summary>
        /// <param name="count">SECS 8 byte floating-point item count</param>
        /// <param name="value">SECS 8 byte floating-point item value</param>
        public void AddF8(int count, Double[] value)
        {
            Items.Add(new SimpleSecsItem() { FormatCode = ItemFormatCode.F8, Count = count, Value = value });
        }

        /// <summary>
        /// Get SECS Item as SECS 8 byte floating-point
        /// </summary>
        /// <returns></returns>
        public Double GetF8()
        {
            return GetF8(0);
        }

        /// <summary>
        /// Get SECS Item as SECS 8 byte floating-point
        /// </summary>
        /// <returns></returns>
        public Double GetF8(int position)
        {
            Double value = ((Double[])GetItembyPosition(position))[position];
            return value;
        }

        /// <summary>
        /// Get SECS Item as SECS 8 byte floating-point array
        /// </summary>
        /// <returns></returns>
        public Double[] GetF8Array()
        {
            return (Double[])GetItem().Value;
        }
        #endregion

        #region Item

        /// <summary>
        /// Add SECS Item
        /// </summary>
        /// <param name="item">SECS item</param>
        public void AddItem(SimpleSecsItem item)
        {
            if (item == null)
            {
                throw new InvalidOperationException("Message Item is null.");
            }
            Items.Add(item);
        }

        /// <summary>
        /// Get SECS Item
        /// </summary>
        /// <returns>SECS item</returns>
        public SimpleSecsItem GetItem()
        {
            if (this._currentItemIndex >= Items.Count)
            {
                throw new InvalidOperationException(string.Format("SecsItemNo more item exists, index:{0}, item count:{1}.", this._currentItemIndex + 1, Items.Count));
            }
            // The cursor advances only on success, so a failed read can be retried at the same
            // index.
            return Items[this._currentItemIndex++];
        }

        /// <summary>
        /// Get SECS Item
        /// </summary>
        /// <returns>SECS item</returns>
        public SimpleSecsItem GetItem(int index)
        {
            // Negative indexes are not checked here and fall through to the list indexer, which
            // throws ArgumentOutOfRangeException.
            if (index >= Items.Count)
            {
                throw new InvalidOperationException(string.Format("SecsItemNo more item exists, index:{0}, item count:{1}.", index, Items.Count));
            }
            return Items[index];
        }

        /// <summary>
        /// Get SECS Item
        /// </summary>
        /// <param name="formatCode">SECS Item format</param>
        /// <returns>SECS Item</returns>
        public SimpleSecsItem GetItem(ItemFormatCode formatCode)
        {
            // The cursor advances before the format check, so a format mismatch still consumes the
            // item.
            return GetItem(this._currentItemIndex++, formatCode);
        }

        /// <summary>
        /// Get SECS Item
        /// </summary>
        /// <param name="index">SECS item array index</param>
        /// <param name="formatCode">SECS Item format</param>
        /// <returns>SECS Item</returns>
        private SimpleSecsItem GetItem(int index, ItemFormatCode formatCode)
        {
            SimpleSecsItem item = GetItem(index);
            if (item.FormatCode != formatCode)
            {
                // The index reported is the cursor after it has advanced, which is one past the
                // item that failed.
                throw new InvalidOperationException(string.Format("SecsItemItem format mismatch, index:{0}, current format:{1}, requested format:{2}.", this._currentItemIndex, item.FormatCode, formatCode));
            }
            return item;
        }

        /// <summary>
        /// Get SECS Item Value
        /// </summary>
        /// <param name="index">SECS item array index</param>
        /// <param name="formatCode">SECS Item format</param>
        /// <param name="count">SECS Item count</param>
        /// <returns>SECS Item value</returns>
        private ItemValue GetItem(int index, ItemFormatCode formatCode, int count)
        {
            try
            {
                SimpleSecsItem item = GetItem(index, formatCode);
                if (item.Count != count)
                {
                    throw new InvalidOperationException(string.Format("Item count mismatch, index:{0}, current count:{1}, requested count:{2}.", this._currentItemIndex, item.Count, count));
                }
                return item.Value;
            }
            catch (InvalidOperationException)
            {
                throw new InvalidOperationException(string.Format("No more item exists, index:{0}, item count:{1}.", this._currentItemIndex, Items.Count));
            }
        }
        //Just check the position for binary and for boolean: nothing new just an extra function
        private ItemValue GetItembyPosition(int position)
        {
            // There is no bounds check on the cursor here. Reading past the end throws
            // ArgumentOutOfRangeException, not the InvalidOperationException the other readers
            // raise.
            SimpleSecsItem item = Items[this._currentItemIndex++]; 
            // Example: with a Count of 3, positions 0 to 2 pass and 3 throws. The check uses
            // Count, not the actual array length.
            if (item.Count - 1 < position)
            {
                throw new InvalidOperationException(string.Format("Item count mismatch, index:{0}, current count:{1}, requested count:{2}.", this._currentItemIndex, item.Count, position));
            }

            return item.Value;
        }
        #endregion

        #region Clone

        /// <summary>
        /// Deep copy
        /// </summary>
        /// <returns></returns>
        public SimpleSecsMessage Clone()
        {
            // Goes through the checking constructor, so a message holding an out-of-range stream
            // or function cannot be cloned. Direction, AutoReply, UndefinedMessage and the read
            // cursor are not copied.
            SimpleSecsMessage message = new SimpleSecsMessage(this.Stream, this.Function, this.WaitBit, this.DeviceID);
            message.SystemBytes = this.SystemBytes;
            message.LogLevel = this.LogLevel;
            foreach (var item in this.Items)
            {
                message.Items.Add(item.Clone());
            }
            return message;
        }
        #endregion

        #region BuildFromSecsMessage

        /// <summary>
        /// Creates a SimpleSecsMessage from a SecsMessage.
        /// </summary>
        /// <param name="secsMessage"></param>
        /// <returns></returns>
        public static implicit operator SimpleSecsMessage(SecsMessage secsMessage)
        {
            try
            {
                // The object initializer skips the range checks, so any stream or function from
                // the source is accepted.
                SimpleSecsMessage message = new SimpleSecsMessage
                {
                    Stream = secsMessage.Stream,
                    Function = secsMessage.Function,
                    WaitBit = secsMessage.WaitBit,
                    DeviceID = secsMessage.DeviceID,
                    SystemBytes = secsMessage.SystemBytes,
                    LogLevel = secsMessage.LogLevel,
                };

                foreach (SecsItem item in secsMessage.Items)
                {
                    // The tree is flattened depth-first: each list header is followed by its
                    // children, which matches the order GetSecsItem expects when rebuilding.
                    message.AddSimpleSecsItem(item); //Add all Items to SimpleSecsMessage
                }

                return message;
            }
            catch
            {
                throw;
            }
        }

        private void AddSimpleSecsItem(SecsItem item)
        {
            // The Value reference is shared with the source item, not copied.
            Items.Add(new SimpleSecsItem { FormatCode = item.FormatCode, Count = item.Count, Value = item.Value });
            if (item.FormatCode == ItemFormatCode.L)
            {
                foreach (SecsItem subItem in item.Items)
                {
                    AddSimpleSecsItem(subItem);
                }
            }
        }
        #endregion

        #region BuildFromSimpleSecsMessage

        /// <summary>
        /// Creates a SecsMessage from a SimpleSecsMessage.
        /// </summary>
        /// <param name="simpleSecsMessage"></param>
        /// <returns></returns>
        public static implicit operator SecsMessage(SimpleSecsMessage simpleSecsMessage)
        {
            try
            {
                SecsMessage message = new SecsMessage
                {
                    Stream = simpleSecsMessage.Stream,
                    Function = simpleSecsMessage.Function,
                    WaitBit = simpleSecsMessage.WaitBit,
                    DeviceID = simpleSecsMessage.DeviceID,
                    SystemBytes = simpleSecsMessage.SystemBytes,
                    LogLevel = simpleSecsMessage.LogLevel,
                    UndefinedMessage = simpleSecsMessage.UndefinedMessage
                };

                int index = 0;
                while (index < simpleSecsMessage.Items.Count)
                {
                    // Each call consumes one top-level item together with all its nested children,
                    // so index always ends past a whole subtree.
                    message.Items.Add(simpleSecsMessage.GetSecsItem(ref index));
                }
                return message;
            }
            catch
            {
                throw;
            }
        }

        private SecsItem GetSecsItem(ref int index)
        {
            if (index >= this.Items.Count)
            {
                // When a list declares more children than remain, null children are added to it
                // rather than an error being raised.
                return null;
            }

            SimpleSecsItem simpleSecsitem = Items[index++];
            SecsItem item = new SecsItem
            {
                FormatCode = simpleSecsitem.FormatCode,
                Count = simpleSecsitem.Count,
                Value = simpleSecsitem.Value
            };
            // Children are taken as the next Count items in flat order. For example, L(2), A, U1
            // rebuilds as a list holding A and U1.
            if (simpleSecsitem.FormatCode == ItemFormatCode.L)
            {
                int childCount = simpleSecsitem.Count;
                for (int i = 0; i < childCount; i++)
                {
                    SecsItem child = GetSecsItem(ref index);
                    item.Items.Add(child);
                }
            }
            return item;
        }
        #endregion

        #region Creates an SECS-II log message of the specified SECS message
        /// <summary>
        /// Creates an SECS-II log message of the specified SECS message.
        /// </summary>
        /// <param name="secsMessage"></param>
        /// <returns></returns>
        public String GetSECSII_Log(SecsMessage secsMessage)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{0} SystemBytes({1})", secsMessage, secsMessage.SystemBytes);

            // Blank lines are dropped. Every line gets a fixed indent, and each tab becomes four
            // spaces, so nesting stays readable in logs.
            String[] lines = secsMessage.SML.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (String line in lines)
            {
                builder.AppendLine();
                builder.AppendFormat("                          {0}", line.Replace("\t", "    "));
            }

            builder.AppendLine();

            return builder.ToString();
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Adds a name and preformatted log text and time to a message for logging. These strings are
    /// not carried through conversion or Clone.
    /// </summary>
    public class LogSimpleSecsMessage : SimpleSecsMessage
    {
        public String Name { get; set; }
        public String LogString { get; set; }
        public String LogTime { get; set; }

        public LogSimpleSecsMessage()
            : base()
        {
        }
    }
}
