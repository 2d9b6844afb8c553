/*
 * Wraps one SECS-II item value held as a single object (in practice a primitive, a string or a
 * primitive array, as the incoming operators supply) and converts it implicitly to and from the C#
 * numeric, bool and string types. The incoming implicit operators only store the given object.
 * Each outgoing array operator reads the runtime type name of the stored object and then does one
 * of four things: returns the same array, converts it element by element with System.Convert,
 * parses a space-separated string, or wraps a scalar in a one-element array. The outgoing scalar
 * operators reuse those array operators and take element 0, and the string operator reuses
 * ToString, whose space-separated output is the format the string-parsing branches read back.
 * Equality and hashing delegate to the stored object, so arrays compare by reference rather than
 * by content.
 */
using System;
using System.Linq;
using System.Text;

namespace SELTEVIA.Hsms.SECSII
{
    /// <summary>
    /// Serializable marks the class for binary serialization, which writes the _value field; the
    /// stored object must itself be serializable, which holds for the primitives, strings and
    /// primitive arrays that the incoming operators store.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Item 蝔?????
    /// </summary>
    public class ItemValue
    {
        /// <summary>
        /// The only state: whatever object was passed in, stored without copying, so an array
        /// passed in stays shared with the caller and later writes to it show through every
        /// conversion. It is null after the parameterless constructor; the outgoing conversions
        /// other than string, GetHashCode, GetSystemType and comparisons against a non-null object
        /// then throw NullReferenceException.
        /// </summary>
        private object _value;
        public ItemValue() { }
        /// <summary>
        /// Stores the reference as given with no type check, so an object of a type the array
        /// operators do not list, such as a char[] or an arbitrary class, is accepted here and only
        /// fails later, at the default case or inside Convert, which needs IConvertible.
        /// </summary>
        public ItemValue(object value){_value = value;}
        /// <summary>
        /// Private accessor over _value; the conversion operators and == read through it while
        /// Equals, GetHashCode and ToString read the field directly, so both paths see the same
        /// object.
        /// </summary>
        private object Value { get { return _value; } set { _value = value; } }

        //?? Byte
        public static implicit operator byte(ItemValue item)
        { try { return ((byte[])item)[0]; } catch { throw; } }
        /// <summary>
        /// Like the byte operator above, each scalar operator casts item to the matching array
        /// type, which runs the array operator below, and returns element 0. Extra elements are
        /// dropped, and an empty array or a blank string makes the indexing throw
        /// IndexOutOfRangeException. Example: a stored string "0x1F 7" read as byte goes through
        /// the byte[] parse to {31, 7} and yields 31.
        /// </summary>
        public static implicit operator bool(ItemValue item)
        { try { return ((bool[])item)[0]; } catch { throw; } }
        /// <summary>
        /// A stored int 200 read as sbyte fails, because the sbyte[] operator wraps it with
        /// Convert.ToSByte, which throws OverflowException for values outside -128..127.
        /// </summary>
        public static implicit operator sbyte(ItemValue item)
        { try { return ((sbyte[])item)[0]; } catch { throw; } }
        /// <summary>
        /// A stored double 2.7 read as short gives 3, since Convert.ToInt16 rounds to the nearest
        /// integer rather than truncating as a C# cast would.
        /// </summary>
        public static implicit operator short(ItemValue item)
        { try { return ((short[])item)[0]; } catch { throw; } }
        /// <summary>
        /// A stored bool true read as int yields 1, through Convert.ToInt32 in the scalar branch of
        /// the int[] operator.
        /// </summary>
        public static implicit operator int(ItemValue item)
        { try { return ((int[])item)[0]; } catch { throw; } }
        /// <summary>
        /// Reading a long from a stored long[] returns its first element untouched, because the
        /// long[] operator hands back the same array.
        /// </summary>
        public static implicit operator long(ItemValue item)
        { try { return ((long[])item)[0]; } catch { throw; } }
        /// <summary>
        /// For a stored string, the float path splits on spaces and parses each token with
        /// Convert.ToSingle in the current culture, so the accepted decimal separator depends on
        /// the machine's culture.
        /// </summary>
        public static implicit operator float(ItemValue item)
        { try { return ((float[])item)[0]; } catch { throw; } }
        public static implicit operator double(ItemValue item)
        { try { return ((double[])item)[0]; } catch { throw; } }
        /// <summary>
        /// A stored negative value such as short -1 makes Convert.ToUInt16 throw OverflowException
        /// instead of wrapping to 65535.
        /// </summary>
        public static implicit operator ushort(ItemValue item)
        { try { return ((ushort[])item)[0]; } catch { throw; } }
        /// <summary>
        /// A stored string token with a 0x prefix is parsed in base 16, so "0xFFFFFFFF" read as
        /// uint gives 4294967295.
        /// </summary>
        public static implicit operator uint(ItemValue item)
        { try { return ((uint[])item)[0]; } catch { throw; } }
        /// <summary>
        /// A stored long -5 read as ulong fails with OverflowException, because Convert.ToUInt64
        /// checks the sign rather than reinterpreting the bits.
        /// </summary>
        public static implicit operator ulong(ItemValue item)
        { try { return ((ulong[])item)[0]; } catch { throw; } }
        /// <summary>
        /// Returns ToString's text: the string itself, the elements of a supported array joined by
        /// single spaces, an empty string for a null value, or the stored scalar's own ToString. A
        /// null item reference throws NullReferenceException here instead of producing null.
        /// </summary>
        public static implicit operator string(ItemValue item)
        { try { return item.ToString(); } catch { throw; } }
        /// <summary>
        /// Converts the stored value to a byte array by dispatching on the runtime type name; every
        /// array operator below follows the same plan. A byte[] value is returned as the same
        /// reference, so writes into the result change this item. The other listed arrays convert
        /// element by element with Convert.ToByte, which throws OverflowException outside 0..255.
        /// Example: int[] {1, 255} gives {1, 255}, while int[] {256} throws.
        /// </summary>
        public static implicit operator byte[](ItemValue item)
        {
            try
            {
                // A null stored value throws NullReferenceException at GetType, before any branch
                // runs; the catch at the end rethrows it unchanged.
                Type type = item.Value.GetType();
                if (type.IsArray)
                {
                    // Matching is by Type.Name, so only these eleven primitive array names are
                    // recognised; jagged or multidimensional arrays such as Int32[][] or Int32[,]
                    // and arrays of other element types carry other names and reach the default
                    // case.
                    switch (type.Name)
                    {
                        case "Byte[]":
                            Byte[] byteArray = (Byte[])(item.Value);
                            return byteArray;
                        case "Boolean[]":
                            Boolean[] booleanArray = (Boolean[])(item.Value);
                            // Convert.ToByte on a bool maps true to 1 and false to 0.
                            return Array.ConvertAll<bool, byte>(booleanArray, Convert.ToByte);
                        case "SByte[]":
                            sbyte[] sbyteArray = (sbyte[])(item.Value);
                            // Negative sbyte elements throw OverflowException instead of wrapping,
                            // so -1 does not become 255.
                            return Array.ConvertAll<sbyte, byte>(sbyteArray, Convert.ToByte);
                        case "Int16[]":
                            Int16[] int16Array = (Int16[])(item.Value);
                            return Array.ConvertAll<short, byte>(int16Array, Convert.ToByte);
                        case "Int32[]":
                            Int32[] int32Array = (Int32[])(item.Value);
                            return Array.ConvertAll<int, byte>(int32Array, Convert.ToByte);
                        case "Int64[]":
                            Int64[] int64Array = (Int64[])(item.Value);
                            return Array.ConvertAll<long, byte>(int64Array, Convert.ToByte);
                        case "UInt16[]":
                            UInt16[] uint16Array = (UInt16[])(item.Value);
                            return Array.ConvertAll<ushort, byte>(uint16Array, Convert.ToByte);
                        case "UInt32[]":
                            UInt32[] uint32Array = (UInt32[])(item.Value);
                            return Array.ConvertAll<uint, byte>(uint32Array, Convert.ToByte);
                        case "UInt64[]":
                            UInt64[] uint64Array = (UInt64[])(item.Value);
                            return Array.ConvertAll<ulong, byte>(uint64Array, Convert.ToByte);
                        case "Single[]":
                            float[] SingleArray = (float[])(item.Value);
                            // Float and double elements are rounded to the nearest integer, with
                            // ties going to the even number, before the 0..255 range check, so 2.5
                            // gives 2 and 3.5 gives 4.
                            return Array.ConvertAll<float, byte>(SingleArray, Convert.ToByte);
                        case "Double[]":
                            Double[] doubleArray = (Double[])(item.Value);
                            return Array.ConvertAll<double, byte>(doubleArray, Convert.ToByte);
                        default:
                            // Any other array type is rejected with a bare InvalidCastException
                            // carrying no message.
                            throw new InvalidCastException();
                    }
                }
                else
                {
                    // Non-array values split into two cases: a string is parsed as a
                    // space-separated list, and anything else is treated as one scalar and
                    // wrapped, so int 7 becomes {7}, still subject to Convert's range check and
                    // its need for IConvertible.
                    if (type.Name == "String")
                    {
                        // The string is trimmed first so leading or trailing spaces add no empty
                        // tokens, and a blank string gives an empty list rather than one empty
                        // token. Splitting is on single spaces only, so two spaces in a row leave
                        // an empty token that makes the conversion throw, and tabs stay inside a
                        // token.
                        string[] list = string.IsNullOrEmpty(((string)(item.Value)).Trim()) ? new string[0] : ((string)(item.Value)).Trim().Split(' ');
                        byte[] byteArray = new byte[list.Length];
                        // A token containing 0x or 0X anywhere is parsed in base 16, which accepts
                        // that prefix, and all other tokens are parsed as decimal. Example: "10
                        // 0x10 0XFF" gives {10, 16, 255}. A hex digit without the prefix, such as
                        // "FF", fails as decimal, and a value over 255 throws OverflowException.
                        for (int i = 0; i < list.Length; i++)
                            byteArray[i] = Convert.ToByte(list[i], (list[i].Contains("0X")||list[i].Contains("0x")) ? 16 : 10);
                        return byteArray;
                    }
                    else
                        return new[] { Convert.ToByte(item.Value) };
                }
            }
            catch { throw; }
        }

        //?? Boolean
        public static implicit operator bool[](ItemValue item)
        {
            // Same dispatch as the byte[] operator, with Convert.ToBoolean mapping each numeric
            // element to true when nonzero and false when zero, so int[] {0, 2, -1} gives {false,
            // true, true}. A bool[] value is returned as the same reference.
            try
            {
                Type type = item.Value.GetType();
                if (type.IsArray)
                {
                    switch (type.Name)
                    {
                        case "Byte[]":
                            Byte[] byteArray = (Byte[])(item.Value);
                            return Array.ConvertAll<byte, bool>(byteArray, Convert.ToBoolean);
                        case "Boolean[]":
                            Boolean[] booleanArray = (Boolean[])(item.Value);
                            return booleanArray;
                        case "SByte[]":
                            sbyte[] sbyteArray = (sbyte[])(item.Value);
                            return Array.ConvertAll<sbyte, bool>(sbyteArray, Convert.ToBoolean);
                        case "Int16[]":
                            Int16[] int16Array = (Int16[])(item.Value);
                            return Array.ConvertAll<short, bool>(int16Array, Convert.ToBoolean);
                        case "Int32[]":
                            Int32[] int32Array = (Int32[])(item.Value);
                            return Array.ConvertAll<int, bool>(int32Array, Convert.ToBoolean);
                        case "Int64[]":
                            Int64[] int64Array = (Int64[])(item.Value);
                            return Array.ConvertAll<long, bool>(int64Array, Convert.ToBoolean);
                        case "UInt16[]":
                            UInt16[] uint16Array = (UInt16[])(item.Value);
                            return Array.ConvertAll<ushort, bool>(uint16Array, Convert.ToBoolean);
                        case "UInt32[]":
                            UInt32[] uint32Array = (UInt32[])(item.Value);
                            return Array.ConvertAll<uint, bool>(uint32Array, Convert.ToBoolean);
                        case "UInt64[]":
                            UInt64[] uint64Array = (UInt64[])(item.Value);
                            return Array.ConvertAll<ulong, bool>(uint64Array, Convert.ToBoolean);
                        case "Single[]":
                            float[] SingleArray = (float[])(item.Value);
                            return Array.ConvertAll<float, bool>(SingleArray, Convert.ToBoolean);
                        case "Double[]":
                            Double[] doubleArray = (Double[])(item.Value);
                            return Array.ConvertAll<double, bool>(doubleArray, Convert.ToBoolean);
                        default:
                            throw new InvalidCastException();
                    }
                }
                else
                {
                    if (type.Name == "String")
                    {
                        string[] list = string.IsNullOrEmpty(((string)(item.Value)).Trim()) ? new string[0] : ((string)(item.Value)).Trim().Split(' ');
                        // Tokens are parsed with Convert.ToBoolean on a string, which accepts only
                        // True or False in any letter case; "1" or "yes" throws FormatException.
                        // There is no hex check here, unlike the integer operators.
                        return Array.ConvertAll<string, bool>(list, Convert.ToBoolean);
                    }
                    else
                        return new[] { Convert.ToBoolean(item.Value) };
                }
            }
            catch { throw; }
        }

        //?? sbyte
        public static implicit operator sbyte[](ItemValue item)
        {
            // Same dispatch as the byte[] operator but into -128..127: a byte element above 127,
            // such as 200, throws OverflowException rather than being reinterpreted. An sbyte[]
            // value is returned as the same reference.
            try
            {
                Type type = item.Value.GetType();
                if (type.IsArray)
                {
                    switch (type.Name)
                    {
                        case "Byte[]":
                            Byte[] byteArray = (Byte[])(item.Value);
                            return Array.ConvertAll<byte, sbyte>(byteArray, Convert.ToSByte);
                        case "Boolean[]":
                            Boolean[] booleanArray = (Boolean[])(item.Value);
                            return Array.ConvertAll<bool, sbyte>(booleanArray, Convert.ToSByte);
                        case "SByte[]":
                            sbyte[] sbyteArray = (sbyte[])(item.Value);
                            return sbyteArray;
                        case "Int16[]":
                            Int16[] int16Array = (Int16[])(item.Value);
                            return Array.ConvertAll<short, sbyte>(int16Array, Convert.ToSByte);
                        case "Int32[]":
                            Int32[] int32Array = (Int32[])(item.Value);
                            return Array.ConvertAll<int, sbyte>(int32Array, Convert.ToSByte);
                        case "Int64[]":
                            Int64[] int64Array = (Int64[])(item.Value);
                            return Array.ConvertAll<long, sbyte>(int64Array, Convert.ToSByte);
                        case "UInt16[]":
                            UInt16[] uint16Array = (UInt16[])(item.Value);
                            return Array.ConvertAll<ushort, sbyte>(uint16Array, Convert.ToSByte);
                        case "UInt32[]":
                            UInt32[] uint32Array = (UInt32[])(item.Value);
                            return Array.ConvertAll<uint, sbyte>(uint32Array, Convert.ToSByte);
                        case "UInt64[]":
                            UInt64[] uint64Array = (UInt64[])(item.Value);
                            return Array.ConvertAll<ulong, sbyte>(uint64Array, Convert.ToSByte);
                        case "Single[]":
                            float[] SingleArray = (float[])(item.Value);
                            return Array.ConvertAll<float, sbyte>(SingleArray, Convert.ToSByte);
                        case "Double[]":
                            Double[] doubleArray = (Double[])(item.Value);
                            return Array.ConvertAll<double, sbyte>(doubleArray, Convert.ToSByte);
                        default:
                            throw new InvalidCastException();
                    }
                }
                else
                {
                    if (type.Name == "String")
                    {
                        string[] list = string.IsNullOrEmpty(((string)(item.Value)).Trim()) ? new string[0] : ((string)(item.Value)).Trim().Split(' ');
                        sbyte[] sbyteArray = new sbyte[list.Length];
                        // With base 16 the token is read as a two's complement bit pattern, so
                        // "0xFF" gives -1 and "0x80" gives -128, while decimal "255" throws
                        // OverflowException. A minus sign is accepted only in decimal tokens.
                        for (int i = 0; i < list.Length; i++)
                            sbyteArray[i] = Convert.ToSByte(list[i], (list[i].Contains("0X") || list[i].Contains("0x")) ? 16 : 10);
                        return sbyteArray;
                    }
                    else
                        return new[] { Convert.ToSByte(item.Value) };
                }
            }
            catch { throw; }
        }

        //?? short
        public static implicit operator short[](ItemValue item)
        {
            // Same dispatch into -32768..32767: a ushort element above 32767, or an int outside
            // that range, throws OverflowException, and float and double elements are rounded half
            // to even first, so 2.5 gives 2. A short[] value is returned as the same reference.
            try
            {
                Type type = item.Value.GetType();
                if (type.IsArray)
                {
                    switch (type.Name)
                    {
                        case "Byte[]":
                            Byte[] byteArray = (Byte[])(item.Value);
                            return Array.ConvertAll<byte, short>(byteArray, Convert.ToInt16);
                        case "Boolean[]":
                            Boolean[] booleanArray = (Boolean[])(item.Value);
                            return Array.ConvertAll<bool, short>(booleanArray, Convert.ToInt16);
                        case "SByte[]":
                            sbyte[] sbyteArray = (sbyte[])(item.Value);
                            return Array.ConvertAll<sbyte, short>(sbyteArray, Convert.ToInt16);
                        case "Int16[]":
                            Int16[] int16Array = (Int16[])(item.Value);
                            return int16Array;
                        case "Int32[]":
                            Int32[] int32Array = (Int32[])(item.Value);
                            return Array.ConvertAll<int, short>(int32Array, Convert.ToInt16);
                        case "Int64[]":
                            Int64[] int64Array = (Int64[])(item.Value);
                            return Array.ConvertAll<long, short>(int64Array, Convert.ToInt16);
                        case "UInt16[]":
                            UInt16[] uint16Array = (UInt16[])(item.Value);
                            return Array.ConvertAll<ushort, short>(uint16Array, Convert.ToInt16);
                        case "UInt32[]":
                            UInt32[] uint32Array = (UInt32[])(item.Value);
                            return Array.ConvertAll<uint, short>(uint32Array, Convert.ToInt16);
                        case "UInt64[]":
                            UInt64[] uint64Array = (UInt64[])(item.Value);
                            return Array.ConvertAll<ulong, short>(uint64Array, Convert.ToInt16);
                        case "Single[]":
                            float[] SingleArray = (float[])(item.Value);
                            return Array.ConvertAll<float, short>(SingleArray, Convert.ToInt16);
                        case "Double[]":
                            Double[] doubleArray = (Double[])(item.Value);
                            return Array.ConvertAll<double, short>(doubleArray, Convert.ToInt16);
                        default:
                            throw new InvalidCastException();
                    }
                }
                else
                {
                    if (type.Name == "String")
                    {
                        string[] list = string.IsNullOrEmpty(((string)(item.Value)).Trim()) ? new string[0] : ((string)(item.Value)).Trim().Split(' ');
                        short[] int16Array = new short[list.Length];
                        // Hex tokens are read as 16-bit two's complement, so "0xFFFF" gives -1
                        // while decimal "65535" throws OverflowException.
                        for (int i = 0; i < list.Length; i++)
                            int16Array[i] = Convert.ToInt16(list[i], (list[i].Contains("0X") || list[i].Contains("0x")) ? 16 : 10);
                        return int16Array;
                    }
                    else
                        return new[] { Convert.ToInt16(item.Value) };
                }
            }
            catch { throw; }
        }

        //?? int
        public static implicit operator int[](ItemValue item)
        {
            // Same dispatch into int. The byte, sbyte, short, ushort and bool cases widen and
            // cannot fail, while long, uint, ulong and floating elements throw OverflowException
            // when outside the int range, so uint 3000000000 fails. An int[] value is returned as
            // the same reference.
            try
            {
                Type type = item.Value.GetType();
                if (type.IsArray)
                {
                    switch (type.Name)
                    {
                        case "Byte[]":
                            Byte[] byteArray = (Byte[])(item.Value);
                            return Array.ConvertAll<byte, int>(byteArray, Convert.ToInt32);
                        case "Boolean[]":
                            Boolean[] booleanArray = (Boolean[])(item.Value);
                            return Array.ConvertAll<bool, int>(booleanArray, Convert.ToInt32);
                        case "SByte[]":
                            sbyte[] sbyteArray = (sbyte[])(item.Value);
                            return Array.ConvertAll<sbyte, int>(sbyteArray, Convert.ToInt32);
                        case "Int16[]":
                            Int16[] int16Array = (Int16[])(item.Value);
                            return Array.ConvertAll<short, int>(int16Array, Convert.ToInt32);
                        case "Int32[]":
                            Int32[] int32Array = (Int32[])(item.Value);
                            return int32Array;
                        case "Int64[]":
                            Int64[] int64Array = (Int64[])(item.Value);
                            return Array.ConvertAll<long, int>(int64Array, Convert.ToInt32);
                        case "UInt16[]":
                            UInt16[] uint16Array = (UInt16[])(item.Value);
                            return Array.ConvertAll<ushort, int>(uint16Array, Convert.ToInt32);
                        case "UInt32[]":
                            UInt32[] uint32Array = (UInt32[])(item.Value);
                            return Array.ConvertAll<uint, int>(uint32Array, Convert.ToInt32);
                        case "UInt64[]":
                            UInt64[] uint64Array = (UInt64[])(item.Value);
                            return Array.ConvertAll<ulong, int>(uint64Array, Convert.ToInt32);
                        case "Single[]":
                            float[] SingleArray = (float[])(item.Value);
                            return Array.ConvertAll<float, int>(SingleArray, Convert.ToInt32);
                        case "Double[]":
                            Double[] doubleArray = (Double[])(item.Value);
                            return Array.ConvertAll<double, int>(doubleArray, Convert.ToInt32);
                        default:
                            throw new InvalidCastException();
                    }
                }
                else
                {
                    if (type.Name == "String")
                    {
                        string[] list = string.IsNullOrEmpty(((string)(item.Value)).Trim()) ? new string[0] : ((string)(item.Value)).Trim().Split(' ');
                        int[] int32Array = new int[list.Length];
                        // Hex tokens are two's complement here as well: "0xFFFFFFFF" gives -1 and
                        // "0x7FFFFFFF" gives 2147483647.
                        for (int i = 0; i < list.Length; i++)
                            int32Array[i] = Convert.ToInt32(list[i], (list[i].Contains("0X") || list[i].Contains("0x")) ? 16 : 10);
                        return int32Array;
                    }
                    else
                        return new[] { Convert.ToInt32(item.Value) };
                }
            }
            catch { throw; }
        }

        //?? long
        public static implicit operator long[](ItemValue item)
        {
            // Same dispatch into long. Only ulong elements above 9223372036854775807 and floating
            // values outside the long range can throw; the other cases widen. A long[] value is
            // returned as the same reference.
            try
            {
                Type type = item.Value.GetType();
                if (type.IsArray)
                {
                    switch (type.Name)
                    {
                        case "Byte[]":
                            Byte[] byteArray = (Byte[])(item.Value);
                            return Array.ConvertAll<byte, long>(byteArray, Convert.ToInt64);
                        case "Boolean[]":
                            Boolean[] booleanArray = (Boolean[])(item.Value);
                            return Array.ConvertAll<bool, long>(booleanArray, Convert.ToInt64);
                        case "SByte[]":
                            sbyte[] sbyteArray = (sbyte[])(item.Value);
                            return Array.ConvertAll<sbyte, long>(sbyteArray, Convert.ToInt64);
                        case "Int16[]":
                            Int16[] int16Array = (Int16[])(item.Value);
                            return Array.ConvertAll<short, long>(int16Array, Convert.ToInt64);
                        case "Int32[]":
                            Int32[] int32Array = (Int32[])(item.Value);
                            return Array.ConvertAll<int, long>(int32Array, Convert.ToInt64);
                        case "Int64[]":
                            Int64[] int64Array = (Int64[])(item.Value);
                            return int64Array;
                        case "UInt16[]":
                            UInt16[] uint16Array = (UInt16[])(item.Value);
                            return Array.ConvertAll<ushort, long>(uint16Array, Convert.ToInt64);
                        case "UInt32[]":
                            UInt32[] uint32Array = (UInt32[])(item.Value);
                            return Array.ConvertAll<uint, long>(uint32Array, Convert.ToInt64);
                        case "UInt64[]":
                            UInt64[] uint64Array = (UInt64[])(item.Value);
                            return Array.ConvertAll<ulong, long>(uint64Array, Convert.ToInt64);
                        case "Single[]":
                            float[] SingleArray = (float[])(item.Value);
                            return Array.ConvertAll<float, long>(SingleArray, Convert.ToInt64);
                        case "Double[]":
                            Double[] doubleArray = (Double[])(item.Value);
                            return Array.ConvertAll<double, long>(doubleArray, Convert.ToInt64);
                        default:
                            throw new InvalidCastException();
                    }
                }
                else
                {
                    if (type.Name == "String")
                    {
                        string[] list = string.IsNullOrEmpty(((string)(item.Value)).Trim()) ? new string[0] : ((string)(item.Value)).Trim().Split(' ');
                        long[] int64Array = new long[list.Length];
                        // Hex tokens are 64-bit two's complement, so "0xFFFFFFFFFFFFFFFF" gives
                        // -1.
                        for (int i = 0; i < list.Length; i++)
                            int64Array[i] = Convert.ToInt64(list[i], (list[i].Contains("0X") || list[i].Contains("0x")) ? 16 : 10);
                        return int64Array;
                    }
                    else
                        return new[] { Convert.ToInt64(item.Value) };
                }
            }
            catch { throw; }
        }

        //?? float
        public static implicit operator float[](ItemValue item)
        {
            // Same dispatch into float. The integer and double cases raise no range error: large
            // integers lose precision, so int 16777217 becomes 16777216, and a double beyond the
            // float range becomes infinity. A float[] value is returned as the same reference.
            try
            {
                Type type = item.Value.GetType();
                if (type.IsArray)
                {
                    switch (type.Name)
                    {
                        case "Byte[]":
                            Byte[] byteArray = (Byte[])(item.Value);
                            return Array.ConvertAll<byte, float>(byteArray, Convert.ToSingle);
                        case "Boolean[]":
                            Boolean[] booleanArray = (Boolean[])(item.Value);
                            return Array.ConvertAll<bool, float>(booleanArray, Convert.ToSingle);
                        case "SByte[]":
                            sbyte[] sbyteArray = (sbyte[])(item.Value);
                            return Array.ConvertAll<sbyte, float>(sbyteArray, Convert.ToSingle);
                        case "Int16[]":
                            Int16[] int16Array = (Int16[])(item.Value);
                            return Array.ConvertAll<short, float>(int16Array, Convert.ToSingle);
                        case "Int32[]":
                            Int32[] int32Array = (Int32[])(item.Value);
                            return Array.ConvertAll<int, float>(int32Array, Convert.ToSingle);
                        case "Int64[]":
                            Int64[] int64Array = (Int64[])(item.Value);
                            return Array.ConvertAll<long, float>(int64Array, Convert.ToSingle);
                        case "UInt16[]":
                            UInt16[] uint16Array = (UInt16[])(item.Value);
                            return Array.ConvertAll<ushort, float>(uint16Array, Convert.ToSingle);
                        case "UInt32[]":
                            UInt32[] uint32Array = (UInt32[])(item.Value);
                            return Array.ConvertAll<uint, float>(uint32Array, Convert.ToSingle);
                        case "UInt64[]":
                            UInt64[] uint64Array = (UInt64[])(item.Value);
                            return Array.ConvertAll<ulong, float>(uint64Array, Convert.ToSingle);
                        case "Single[]":
                            float[] SingleArray = (float[])(item.Value);
                            return SingleArray;
                        case "Double[]":
                            Double[] doubleArray = (Double[])(item.Value);
                            return Array.ConvertAll<double, float>(doubleArray, Convert.ToSingle);
                        default:
                            throw new InvalidCastException();
                    }
                }
                else
                {
                    if (type.Name == "String")
                    {
                        string[] list = string.IsNullOrEmpty(((string)(item.Value)).Trim()) ? new string[0] : ((string)(item.Value)).Trim().Split(' ');
                        // Tokens go through Convert.ToSingle on a string, which uses the current
                        // culture's number format and has no hex branch, so "0x10" throws
                        // FormatException. ToString writes elements in the current culture too, so
                        // the two agree on one machine, but text produced under another culture
                        // may parse differently.
                        return Array.ConvertAll<string, float>(list, Convert.ToSingle);
                    }
                    else
                        return new[] { Convert.ToSingle(item.Value) };
                }
            }
            catch { throw; }
        }

        //?? double
        public static implicit operator double[](ItemValue item)
        {
            // Same dispatch into double; every listed element type widens without an exception,
            // though long and ulong values above 2^53 may be rounded. A double[] value is returned
            // as the same reference.
            try
            {
                Type type = item.Value.GetType();
                if (type.IsArray)
                {
                    switch (type.Name)
                    {
                        case "Byte[]":
                            Byte[] byteArray = (Byte[])(item.Value);
                            return Array.ConvertAll<byte, double>(byteArray, Convert.ToDouble);
                        case "Boolean[]":
                            Boolean[] booleanArray = (Boolean[])(item.Value);
                            return Array.ConvertAll<bool, double>(booleanArray, Convert.ToDouble);
                        case "SByte[]":
                            sbyte[] sbyteArray = (sbyte[])(item.Value);
                            return Array.ConvertAll<sbyte, double>(sbyteArray, Convert.ToDouble);
                        case "Int16[]":
                            Int16[] int16Array = (Int16[])(item.Value);
                            return Array.ConvertAll<short, double>(int16Array, Convert.ToDouble);
                        case "Int32[]":
                            Int32[] int32Array = (Int32[])(item.Value);
                            return Array.ConvertAll<int, double>(int32Array, Convert.ToDouble);
                        case "Int64[]":
                            Int64[] int64Array = (Int64[])(item.Value);
                            return Array.ConvertAll<long, double>(int64Array, Convert.ToDouble);
                        case "UInt16[]":
                            UInt16[] uint16Array = (UInt16[])(item.Value);
                            return Array.ConvertAll<ushort, double>(uint16Array, Convert.ToDouble);
                        case "UInt32[]":
                            UInt32[] uint32Array = (UInt32[])(item.Value);
                            return Array.ConvertAll<uint, double>(uint32Array, Convert.ToDouble);
                        case "UInt64[]":
                            UInt64[] uint64Array = (UInt64[])(item.Value);
                            return Array.ConvertAll<ulong, double>(uint64Array, Convert.ToDouble);
                        case "Single[]":
                            float[] SingleArray = (float[])(item.Value);
                            return Array.ConvertAll<float, double>(SingleArray, Convert.ToDouble);
                        case "Double[]":
                            Double[] doubleArray = (Double[])(item.Value);
                            return doubleArray;
                        default:
                            throw new InvalidCastException();
                    }
                }
                else
                {
                    if (type.Name == "String")
                    {
                        string[] list = string.IsNullOrEmpty(((string)(item.Value)).Trim()) ? new string[0] : ((string)(item.Value)).Trim().Split(' ');
                        // Parsed like the float[] string branch, in the current culture with no
                        // hex handling; a blank string gives an empty array.
                        return Array.ConvertAll<string, double>(list, Convert.ToDouble);
                    }
                    else
                        return new[] { Convert.ToDouble(item.Value) };
                }
            }
            catch { throw; }
        }

        //?? ushort
        public static implicit operator ushort[](ItemValue item)
        {
            // Same dispatch into 0..65535: any negative element, including sbyte or short ones,
            // throws OverflowException, and so does int 70000. A ushort[] value is returned as the
            // same reference.
            try
            {
                Type type = item.Value.GetType();
                if (type.IsArray)
                {
                    switch (type.Name)
                    {
                        case "Byte[]":
                            Byte[] byteArray = (Byte[])(item.Value);
                            return Array.ConvertAll<byte, ushort>(byteArray, Convert.ToUInt16);
                        case "Boolean[]":
                            Boolean[] booleanArray = (Boolean[])(item.Value);
                            return Array.ConvertAll<bool, ushort>(booleanArray, Convert.ToUInt16);
                        case "SByte[]":
                            sbyte[] sbyteArray = (sbyte[])(item.Value);
                            return Array.ConvertAll<sbyte, ushort>(sbyteArray, Convert.ToUInt16);
                        case "Int16[]":
                            Int16[] int16Array = (Int16[])(item.Value);
                            return Array.ConvertAll<short, ushort>(int16Array, Convert.ToUInt16);
                        case "Int32[]":
                            Int32[] int32Array = (Int32[])(item.Value);
                            return Array.ConvertAll<int, ushort>(int32Array, Convert.ToUInt16);
                        case "Int64[]":
                            Int64[] int64Array = (Int64[])(item.Value);
                            return Array.ConvertAll<long, ushort>(int64Array, Convert.ToUInt16);
                        case "UInt16[]":
                            UInt16[] uint16Array = (UInt16[])(item.Value);
                            return uint16Array;
                        case "UInt32[]":
                            UInt32[] uint32Array = (UInt32[])(item.Value);
                            return Array.ConvertAll<uint, ushort>(uint32Array, Convert.ToUInt16);
                        case "UInt64[]":
                            UInt64[] uint64Array = (UInt64[])(item.Value);
                            return Array.ConvertAll<ulong, ushort>(uint64Array, Convert.ToUInt16);
                        case "Single[]":
                            float[] SingleArray = (float[])(item.Value);
                            return Array.ConvertAll<float, ushort>(SingleArray, Convert.ToUInt16);
                        case "Double[]":
                            Double[] doubleArray = (Double[])(item.Value);
                            return Array.ConvertAll<double, ushort>(doubleArray, Convert.ToUInt16);
                        default:
                            throw new InvalidCastException();
                    }
                }
                else
                {
                    if (type.Name == "String")
                    {
                        string[] list = string.IsNullOrEmpty(((string)(item.Value)).Trim()) ? new string[0] : ((string)(item.Value)).Trim().Split(' ');
                        ushort[] uint16Array = new ushort[list.Length];
                        // Hex tokens are unsigned here, so "0xFFFF" gives 65535, and a decimal
                        // token with a leading minus sign throws.
                        for (int i = 0; i < list.Length; i++)
                            uint16Array[i] = Convert.ToUInt16(list[i], (list[i].Contains("0X") || list[i].Contains("0x")) ? 16 : 10);
                        return uint16Array;
                    }
                    else
                        return new[] { Convert.ToUInt16(item.Value) };
                }
            }
            catch { throw; }
        }

        //?? uint
        public static implicit operator uint[](ItemValue item)
        {
            // Same dispatch into 0..4294967295: negative elements, and long or ulong values above
            // that bound, throw OverflowException, and floating elements are rounded half to even
            // before the range check. A uint[] value is returned as the same reference.
            try
            {
                Type type = item.Value.GetType();
                if (type.IsArray)
                {
                    switch (type.Name)
                    {
                        case "Byte[]":
                            Byte[] byteArray = (Byte[])(item.Value);
                            return Array.ConvertAll<byte, uint>(byteArray, Convert.ToUInt32);
                        case "Boolean[]":
                            Boolean[] booleanArray = (Boolean[])(item.Value);
                            return Array.ConvertAll<bool, uint>(booleanArray, Convert.ToUInt32);
                        case "SByte[]":
                            sbyte[] sbyteArray = (sbyte[])(item.Value);
                            return Array.ConvertAll<sbyte, uint>(sbyteArray, Convert.ToUInt32);
                        case "Int16[]":
                            Int16[] int16Array = (Int16[])(item.Value);
                            return Array.ConvertAll<short, uint>(int16Array, Convert.ToUInt32);
                        case "Int32[]":
                            Int32[] int32Array = (Int32[])(item.Value);
                            return Array.ConvertAll<int, uint>(int32Array, Convert.ToUInt32);
                        case "Int64[]":
                            Int64[] int64Array = (Int64[])(item.Value);
                            return Array.ConvertAll<long, uint>(int64Array, Convert.ToUInt32);
                        case "UInt16[]":
                            UInt16[] uint16Array = (UInt16[])(item.Value);
                            return Array.ConvertAll<ushort, uint>(uint16Array, Convert.ToUInt32);
                        case "UInt32[]":
                            UInt32[] uint32Array = (UInt32[])(item.Value);
                            return uint32Array;
                        case "UInt64[]":
                            UInt64[] uint64Array = (UInt64[])(item.Value);
                            return Array.ConvertAll<ulong, uint>(uint64Array, Convert.ToUInt32);
                        case "Single[]":
                            float[] SingleArray = (float[])(item.Value);
                            return Array.ConvertAll<float, uint>(SingleArray, Convert.ToUInt32);
                        case "Double[]":
                            Double[] doubleArray = (Double[])(item.Value);
                            return Array.ConvertAll<double, uint>(doubleArray, Convert.ToUInt32);
                        default:
                            throw new InvalidCastException();
                    }
                }
                else
                {
                    if (type.Name == "String")
                    {
                        string[] list = string.IsNullOrEmpty(((string)(item.Value)).Trim()) ? new string[0] : ((string)(item.Value)).Trim().Split(' ');
                        uint[] uint32Array = new uint[list.Length];
                        // Token parsing matches the ushort[] branch, with "0xFFFFFFFF" giving
                        // 4294967295.
                        for (int i = 0; i < list.Length; i++)
                            uint32Array[i] = Convert.ToUInt32(list[i], (list[i].Contains("0X") || list[i].Contains("0x")) ? 16 : 10);
                        return uint32Array;
                    }
                    else
                        return new[] { Convert.ToUInt32(item.Value) };
                }
            }
            catch { throw; }
        }

        //?? ulong
        public static implicit operator ulong[](ItemValue item)
        {
            // Same dispatch into ulong. Negative integer elements throw OverflowException, and so
            // do floating values that round below zero or above the ulong range; -0.3 rounds to 0
            // and passes. A ulong[] value is returned as the same reference.
            try
            {
                Type type = item.Value.GetType();
                if (type.IsArray)
                {
                    switch (type.Name)
                    {
                        case "Byte[]":
                            Byte[] byteArray = (Byte[])(item.Value);
                            return Array.ConvertAll<byte, ulong>(byteArray, Convert.ToUInt64);
                        case "Boolean[]":
                            Boolean[] booleanArray = (Boolean[])(item.Value);
                            return Array.ConvertAll<bool, ulong>(booleanArray, Convert.ToUInt64);
                        case "SByte[]":
                            sbyte[] sbyteArray = (sbyte[])(item.Value);
                            return Array.ConvertAll<sbyte, ulong>(sbyteArray, Convert.ToUInt64);
                        case "Int16[]":
                            Int16[] int16Array = (Int16[])(item.Value);
                            return Array.ConvertAll<short, ulong>(int16Array, Convert.ToUInt64);
                        case "Int32[]":
                            Int32[] int32Array = (Int32[])(item.Value);
                            return Array.ConvertAll<int, ulong>(int32Array, Convert.ToUInt64);
                        case "Int64[]":
                            Int64[] int64Array = (Int64[])(item.Value);
                            return Array.ConvertAll<long, ulong>(int64Array, Convert.ToUInt64);
                        case "UInt16[]":
                            UInt16[] uint16Array = (UInt16[])(item.Value);
                            return Array.ConvertAll<ushort, ulong>(uint16Array, Convert.ToUInt64);
                        case "UInt32[]":
                            UInt32[] uint32Array = (UInt32[])(item.Value);
                            return Array.ConvertAll<uint, ulong>(uint32Array, Convert.ToUInt64);
                        case "UInt64[]":
                            UInt64[] uint64Array = (UInt64[])(item.Value);
                            return uint64Array;
                        case "Single[]":
                            float[] SingleArray = (float[])(item.Value);
                            return Array.ConvertAll<float, ulong>(SingleArray, Convert.ToUInt64);
                        case "Double[]":
                            Double[] doubleArray = (Double[])(item.Value);
                            return Array.ConvertAll<double, ulong>(doubleArray, Convert.ToUInt64);
                        default:
                            throw new InvalidCastException();
                    }
                }
                else
                {
                    if (type.Name == "String")
                    {
                        string[] list = string.IsNullOrEmpty(((string)(item.Value)).Trim()) ? new string[0] : ((string)(item.Value)).Trim().Split(' ');
                        ulong[] uint64Array = new ulong[list.Length];
                        // Hex tokens of up to sixteen digits are accepted, so "0xFFFFFFFFFFFFFFFF"
                        // gives 18446744073709551615.
                        for (int i = 0; i < list.Length; i++)
                            uint64Array[i] = Convert.ToUInt64(list[i], (list[i].Contains("0X") || list[i].Contains("0x")) ? 16 : 10);
                        return uint64Array;
                    }
                    else
                        return new[] { Convert.ToUInt64(item.Value) };
                }
            }
            catch { throw; }
        }

        //??IMPLICIT CONVERSION
        public static implicit operator ItemValue(byte value)
        { try { return new ItemValue(value); } catch { throw; } }
        /// <summary>
        /// Like the byte operator above, each incoming operator stores its argument in a new item
        /// without conversion. Scalars are boxed, so the stored runtime type is exactly the
        /// argument's C# type, and that type decides later behaviour: an item made from short 5 is
        /// not equal to int 5, because a boxed Int16 does not equal a boxed Int32.
        /// </summary>
        public static implicit operator ItemValue(bool value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(sbyte value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(short value)
        { try { return new ItemValue(value); } catch { throw; } }
        /// <summary>
        /// Integer literals without a suffix arrive here as int, so ItemValue v = 5 stores an
        /// Int32, and v == (short)5 is then false.
        /// </summary>
        public static implicit operator ItemValue(int value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(long value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(float value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(double value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(ushort value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(uint value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(ulong value)
        { try { return new ItemValue(value); } catch { throw; } }
        /// <summary>
        /// A null string creates an item whose value is null; its ToString then returns an empty
        /// string while the array operators throw NullReferenceException.
        /// </summary>
        public static implicit operator ItemValue(string value)
        { try { return new ItemValue(value); } catch { throw; } }
        /// <summary>
        /// A null array likewise yields an item with a null value, and a non-null array is kept as
        /// the same instance the caller holds.
        /// </summary>
        public static implicit operator ItemValue(byte[] value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(bool[] value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(sbyte[] value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(short[] value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(int[] value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(long[] value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(float[] value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(double[] value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(ushort[] value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(uint[] value)
        { try { return new ItemValue(value); } catch { throw; } }
        public static implicit operator ItemValue(ulong[] value)
        { try { return new ItemValue(value); } catch { throw; } }

        //?? OVERLOADING
        public static bool operator ==(ItemValue x, Object y)
        {
            // A null left reference equals only a null right side, and a null right side matches
            // an item whose value is null. Another ItemValue of exactly this type has its stored
            // value compared, and anything else is compared with the stored value directly.
            // Comparison uses the stored object's Equals, so boxed numbers must share a type and
            // arrays match only as the same instance; two items built from separate int[] {1} are
            // not equal. With a non-null right side, the left item's value must not be null.
            try
            {
                // The casts to object make this a reference test; written as x == null, it would
                // call this same operator again and recurse without end.
                if ((object)x == null)
                    return (object)y == null;
                // y is already typed object, so this is a plain reference test. The exact-type
                // check below means a subclass of ItemValue is compared as a plain object rather
                // than unwrapped.
                if (y == null)
                    return x.Value == null;
                else
                    return (typeof(ItemValue) == y.GetType()) ? x.Value.Equals(((ItemValue)y).Value) : x.Value.Equals(y);
            }
            catch { throw; }
        }
        /// <summary>
        /// Every branch returns the negation of the matching branch in ==, so any change to one
        /// operator needs the same change in the other to keep them consistent.
        /// </summary>
        public static bool operator !=(ItemValue x, Object y)
        {
            try
            {
                // Mirrors operator ==, including its handling of a null left operand.
                if ((object)x == null)
                    return (object)y != null;
                if (y == null)
                    return x.Value != null;
                else
                    return (typeof(ItemValue) == y.GetType()) ? !x.Value.Equals(((ItemValue)y).Value) : !x.Value.Equals(y);
            }
            catch { throw; }
        }
        /// <summary>
        /// An ItemValue argument is routed through operator ==, and any other object is compared
        /// with the stored value, so item.Equals(7) is true when the item holds a boxed int 7.
        /// Equals(null) is true only for an item whose value is null.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                if (obj == null)
                    return (_value == null);
                else
                    return (typeof(ItemValue) == obj.GetType()) ? this == (ItemValue)obj : _value.Equals(obj);
            }
            catch { throw; }
        }
        /// <summary>
        /// Hashes the stored value so it agrees with Equals: equal boxed numbers share a hash, and
        /// arrays hash by reference just as they compare by reference. A null value throws
        /// NullReferenceException, so such an item cannot serve as a dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            try { return _value.GetHashCode(); } catch { throw; }
        }
        /// <summary>
        /// Produces the text that the string branches of the array operators parse back: a
        /// supported array becomes its elements' default ToString joined by single spaces, so int[]
        /// {1, -2, 30} gives "1 -2 30". Null values and empty arrays give an empty string, which
        /// those branches read back as an empty array, and booleans print as True and False, which
        /// the bool[] parse accepts.
        /// </summary>
        public override string ToString()
        {
            try
            {
                if (_value == null)
                    return string.Empty;
                else
                {
                    Type type = _value.GetType();
                    // A stored string is returned unchanged, so an item made from "0x10" keeps
                    // that text, and only the array operators interpret the prefix.
                    if (type.Name == "String")
                        return (string)_value;
                    else if (type.IsArray)
                    {
                        // The length check guards the reads of element 0 in the switch below,
                        // which would throw on an empty array.
                        if (((System.Array)_value).Length == 0)
                            return string.Empty;
                        else
                        {
                            StringBuilder sb = new StringBuilder();
                            // A non-empty array whose type name is not listed matches no case, so
                            // nothing is appended and the result is an empty string.
                            switch (type.Name)
                            {
                                case "Byte[]":
                                    Byte[] byteArray = (Byte[])(_value);
                                    // The first element is appended alone and each later one with
                                    // a leading space, so the output has no trailing or doubled
                                    // spaces and splits back on single spaces into one token per
                                    // element.
                                    sb.Append(byteArray[0].ToString());
                                    for (int i = 1; i < byteArray.Length; i++)
                                        sb.AppendFormat(" {0}", byteArray[i].ToString());
                                    break;
                                case "Boolean[]":
                                    Boolean[] booleanArray = (Boolean[])(_value);
                                    sb.Append(booleanArray[0].ToString());
                                    for (int i = 1; i < booleanArray.Length; i++)
                                        sb.AppendFormat(" {0}", booleanArray[i]);
                                    break;
                                case "SByte[]":
                                    sbyte[] sbyteArray = (sbyte[])(_value);
                                    sb.Append(sbyteArray[0].ToString());
                                    for (int i = 1; i < sbyteArray.Length; i++)
                                        sb.AppendFormat(" {0}", sbyteArray[i].ToString());
                                    break;
                                case "Int16[]":
                                    Int16[] int16Array = (Int16[])(_value);
                                    sb.Append(int16Array[0].ToString());
                                    for (int i = 1; i < int16Array.Length; i++)
                                        sb.AppendFormat(" {0}", int16Array[i].ToString());
                                    break;
                                case "Int32[]":
                                    Int32[] int32Array = (Int32[])(_value);
                                    sb.Append(int32Array[0].ToString());
                                    for (int i = 1; i < int32Array.Length; i++)
                                        sb.AppendFormat(" {0}", int32Array[i].ToString());
                                    break;
                                case "Int64[]":
                                    Int64[] int64Array = (Int64[])(_value);
                                    sb.Append(int64Array[0].ToString());
                                    for (int i = 1; i < int64Array.Length; i++)
                                        sb.AppendFormat(" {0}", int64Array[i].ToString());
                                    break;
                                case "UInt16[]":
                                    UInt16[] uint16Array = (UInt16[])(_value);
                                    sb.Append(uint16Array[0].ToString());
                                    for (int i = 1; i < uint16Array.Length; i++)
                                        sb.AppendFormat(" {0}", uint16Array[i].ToString());
                                    break;
                                case "UInt32[]":
                                    UInt32[] uint32Array = (UInt32[])(_value);
                                    sb.Append(uint32Array[0].ToString());
                                    for (int i = 1; i < uint32Array.Length; i++)
                                        sb.AppendFormat(" {0}", uint32Array[i].ToString());
                                    break;
                                case "UInt64[]":
                                    UInt64[] uint64Array = (UInt64[])(_value);
                                    sb.Append(uint64Array[0].ToString());
                                    for (int i = 1; i < uint64Array.Length; i++)
                                        sb.AppendFormat(" {0}", uint64Array[i].ToString());
                                    break;
                                case "Single[]":
                                    float[] SingleArray = (float[])(_value);
                                    // Float and double elements use the default current-culture
                                    // format, so the decimal separator depends on the culture;
                                    // every numeric type is written in decimal, never hex.
                                    sb.Append(SingleArray[0].ToString());
                                    for (int i = 1; i < SingleArray.Length; i++)
                                        sb.AppendFormat(" {0}", SingleArray[i].ToString());
                                    break;
                                case "Double[]":
                                    Double[] doubleArray = (Double[])(_value);
                                    sb.Append(doubleArray[0].ToString());
                                    for (int i = 1; i < doubleArray.Length; i++)
                                        sb.AppendFormat(" {0}", doubleArray[i].ToString());
                                    break;
                            }
                            return sb.ToString();
                        }
                    }
                    else
                        return _value.ToString();
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Returns the runtime type of the stored object, e.g. typeof(short[]) for an item built
        /// from a short[], which tells which case of the array operators will run. A null value
        /// throws NullReferenceException.
        /// </summary>
        public Type GetSystemType()
        {
            return Value.GetType();
        }
    }
}
