/*
 * Extension methods convert between byte arrays and strings, hex text, integers, floating-point
 * values and serialized objects. On a little-endian host, multi-byte numbers are read and written
 * big-endian: writers reverse BitConverter's output, and readers right-align short input into a
 * fixed-width buffer and reverse it before BitConverter reads it. Each public method logs
 * exceptions through XLogger.Instance.Fatal; most then rethrow, while ToByteFromHexString,
 * ConvertInt and ToObject return null, 0 or default instead. ToObject deserializes with
 * BinaryFormatter and a nested binder that limits which types a payload may name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace FENVATEC
{
    public static class ExtensionByte
    {
        /// <summary>
        /// Copies a sub-range into a new array. A negative offset means 0, and a negative or
        /// too-large length means everything from offset to the end: for a 10-byte array, offset 4
        /// and length 20 clamp to length 6, copying bytes 4 to 9. An offset past the end leaves a
        /// negative length, so the allocation throws and the exception is logged and rethrown.
        /// </summary>
        public static byte[] Clone(this byte[] sender, int offset = -1, int length = -1)
        {
            try
            {
                if (offset < 0) offset = 0;
                if (length < 0) length = sender.Length - offset;
                if (length > sender.Length - offset)
                    length = sender.Length - offset;
                byte[] result = new byte[length];
                Buffer.BlockCopy(sender, offset, result, 0, length);
                return result;
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }

        /// <summary>
        /// Encodes with Encoding.Default, the same encoding ConvertString decodes with, so the two
        /// round-trip any text that encoding can represent.
        /// </summary>
        public static byte[] ConvertBytes(this string sender)
        {
            try { return Encoding.Default.GetBytes(sender); }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Parses digit text in base 2, 8, 10 or 16 into bytes, ignoring case and any character
        /// that is not a digit of that base, so separators such as spaces or dashes are dropped.
        /// For example, "0a 1B-ff" in base 16 becomes {0x0A, 0x1B, 0xFF}, and "123" in base 10
        /// becomes {1, 2, 3}. Convert.ToByte accepts only these four bases, so any other base
        /// throws, and the exception is logged and rethrown.
        /// </summary>
        public static byte[] ConvertBytes(this string sender, int fromBase)
        {
            try
            {
                // The allowed digits are the first fromBase characters of the hex alphabet, so
                // base 8 admits 0 to 7; a base above 16 makes Substring throw.
                char[] baseChars = "0123456789ABCDEF".Substring(0, fromBase).ToCharArray();

                StringBuilder sb = new StringBuilder();
                string str = sender.ToUpper();
                foreach (char ch in str.ToCharArray())
                {
                    if (!baseChars.Contains(ch))
                        continue;
                    sb.Append(ch);
                }
                str = sb.ToString();

                List<byte> result = new List<byte>();
                // Digits per byte are two for bases above 10, eight for base 2, and one for bases
                // 8 and 10.
                int length = (fromBase > 10 ? 2 : 1);
                if (fromBase == 2) length = 8;
                for (int i = 0; i < str.Length; i += length)
                {
                    // A trailing group with too few digits is dropped rather than padded, so "ABC"
                    // in base 16 yields only {0xAB}.
                    if (i + length > str.Length)
                    {
                        break;
                    }
                    byte b = Convert.ToByte(str.Substring(i, length), fromBase);
                    result.Add(b);
                }
                return result.ToArray();
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Decodes with Encoding.Default. A null array gives an empty string, and a negative length
        /// means the rest of the array after index.
        /// </summary>
        public static string ConvertString(this byte[] sender, int index = 0, int length = -1)
        {
            try
            {
                if (sender == null) return string.Empty;
                if (length < 0) length = sender.Length - index;
                return Encoding.Default.GetString(sender, index, length);
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Renders bytes as uppercase hex pairs separated by spaces, starting a new line every
        /// lineFeed bytes; a zero or negative lineFeed puts everything on one line. Every line, the
        /// last included, ends with a newline, and an empty array gives an empty string.
        /// </summary>
        public static string ConvertHexString(this byte[] sender, int lineFeed = -1)
        {
            try
            {
                if (sender == null) return string.Empty;
                StringBuilder sb = new StringBuilder();
                int offset = 0;
                int ichk = (lineFeed <= 0 ? int.MaxValue : lineFeed);
                while (true)
                {
                    // The chunk shrinks to what remains, so the loop ends once the remainder is
                    // zero. With bytes 01 to 05 and lineFeed 2, the chunks are 2, 2 and 1, giving
                    // the lines "01 02", "03 04" and "05".
                    if (offset + ichk > sender.Length) ichk = sender.Length - offset;
                    if (ichk == 0) break;
                    sb.AppendLine(BitConverter.ToString(sender, offset, ichk).Replace("-", " "));
                    offset += ichk;
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Reads pairs of hex digits with no separators allowed, so "0A1b" gives {0x0A, 0x1B}. An
        /// odd length returns null, and a non-hex pair makes Convert.ToByte throw, which is logged
        /// and also returns null. An empty string gives an empty array.
        /// </summary>
        public static byte[] ToByteFromHexString(this string sender)
        {
            try
            {
                int modVal = sender.Length % 2;
                if (modVal != 0) return null;

                byte[] data = new byte[sender.Length / 2];
                for (int i = 0; i < data.Length; i++)
                    data[i] = Convert.ToByte(sender.Substring(i * 2, 2), 16);
                return data;
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                return null;
            }
        }
        /// <summary>
        /// Writes an int big-endian, keeping length bytes. On a little-endian host, the first
        /// length bytes from GetBytes are the low-order ones, and reversing them puts the most
        /// significant first. For 0x12345678, length 4 gives {0x12, 0x34, 0x56, 0x78} and length 2
        /// gives {0x56, 0x78}. A length above 4 makes Array.Copy throw, which is logged and
        /// rethrown.
        /// </summary>
        public static byte[] ConvertByte(this int sender, int length = 0)
        {
            try
            {
                byte[] buf = BitConverter.GetBytes(sender);

                if (length < 1)
                    length = buf.Length;

                byte[] packet = new byte[length];
                Array.Copy(buf, packet, length);

                if (BitConverter.IsLittleEndian)
                    Array.Reverse(packet);

                return packet;
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Reads length bytes from startIndex, by default the rest of the array. On a little-endian
        /// host, reversal leaves the last input byte in buf[0], which is shifted least, so {0x01,
        /// 0x02} becomes {0x02, 0x01} and gives 0x02 | 0x01 &lt;&lt; 8 = 258. A null array, or any
        /// exception such as a range past the end, yields 0 instead of throwing.
        /// </summary>
        public static int ConvertInt(this byte[] sender, int startIndex = 0, int length = -1)
        {
            try
            {
                if (sender == null) return 0;
                if (length == -1) length = sender.Length - startIndex;
                byte[] buf = new byte[length];
                for (int i = 0; i < length; i++)
                    buf[i] = sender[startIndex + i];
                if (BitConverter.IsLittleEndian) Array.Reverse(buf);

                int v = 0;
                for (int i = 0; i < length; i++)
                    v |= ((int)(buf[i]) << (i * 8));
                return v;
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                return 0;
            }
        }
        /// <summary>
        /// Reads up to two bytes at index as a big-endian Int16. A length below 1 means the array's
        /// length, and anything over two is cut to two, so {1, 2, 3} gives 0x0102. Shorter input is
        /// right-aligned into a zeroed buffer, which acts as leading zero bytes, so {0xFF} gives
        /// 255, not -1. On a little-endian host, reversal turns the big-endian buffer into the
        /// order BitConverter reads.
        /// </summary>
        public static Int16 ConvertInt16(this byte[] sender, int index = 0, int length = -1)
        {
            try
            {
                int offset = 0;
                byte[] buf = new byte[2];
                if (sender == null) return 0;
                if (length < 1) length = sender.Length;

                if (length > buf.Length) length = buf.Length;
                offset = buf.Length - length;

                Array.Copy(sender, index, buf, offset, length);
                if (BitConverter.IsLittleEndian) Array.Reverse(buf);
                return BitConverter.ToInt16(buf, 0);
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// This uses the same right-align scheme with four bytes: {0x01, 0x02} is placed as {0, 0,
        /// 1, 2} and reads as 258.
        /// </summary>
        public static Int32 ConvertInt32(this byte[] sender, int index = 0, int length = -1)
        {
            try
            {
                int offset = 0;
                byte[] buf = new byte[4];
                if (sender == null) return 0;
                if (length < 1) length = sender.Length;

                if (length > buf.Length) length = buf.Length;
                offset = buf.Length - length;

                Array.Copy(sender, index, buf, offset, length);
                if (BitConverter.IsLittleEndian) Array.Reverse(buf);
                return BitConverter.ToInt32(buf, 0);
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// This uses the same scheme with eight bytes. A short input is zero-extended, so the
        /// result is negative only when all eight bytes are supplied.
        /// </summary>
        public static Int64 ConvertInt64(this byte[] sender, int index = 0, int length = -1)
        {
            try
            {
                int offset = 0;
                byte[] buf = new byte[8];
                if (sender == null) return 0;
                if (length < 1) length = sender.Length;

                if (length > buf.Length) length = buf.Length;
                offset = buf.Length - length;

                Array.Copy(sender, index, buf, offset, length);
                if (BitConverter.IsLittleEndian) Array.Reverse(buf);
                return BitConverter.ToInt64(buf, 0);
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// This is the unsigned two-byte version of the same scheme, so {0xFF, 0xFE} gives 65534.
        /// </summary>
        public static UInt16 ConvertUInt16(this byte[] sender, int index = 0, int length = -1)
        {
            try
            {
                int offset = 0;
                byte[] buf = new byte[2];
                if (sender == null) return 0;
                if (length < 1) length = sender.Length;

                if (length > buf.Length) length = buf.Length;
                offset = buf.Length - length;

                Array.Copy(sender, index, buf, offset, length);
                if (BitConverter.IsLittleEndian) Array.Reverse(buf);
                return BitConverter.ToUInt16(buf, 0);
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Reads four bytes with the same scheme through BitConverter.ToUInt32, and the value is
        /// widened to the UInt64 return type.
        /// </summary>
        public static UInt64 ConvertUInt32(this byte[] sender, int index = 0, int length = -1)
        {
            try
            {
                int offset = 0;
                byte[] buf = new byte[4];
                if (sender == null) return 0;
                if (length < 1) length = sender.Length;

                if (length > buf.Length) length = buf.Length;
                offset = buf.Length - length;

                Array.Copy(sender, index, buf, offset, length);
                if (BitConverter.IsLittleEndian) Array.Reverse(buf);
                return BitConverter.ToUInt32(buf, 0);
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// This is the eight-byte unsigned version, so {0x01} alone gives 1 because the seven
        /// missing leading bytes are zero.
        /// </summary>
        public static UInt64 ConvertUInt64(this byte[] sender, int index = 0, int length = -1)
        {
            try
            {
                int offset = 0;
                byte[] buf = new byte[8];
                if (sender == null) return 0;
                if (length < 1) length = sender.Length;

                if (length > buf.Length) length = buf.Length;
                offset = buf.Length - length;

                Array.Copy(sender, index, buf, offset, length);
                if (BitConverter.IsLittleEndian) Array.Reverse(buf);
                return BitConverter.ToUInt64(buf, 0);
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Reinterprets four big-endian bytes as IEEE 754 single-precision bits, so {0x3F, 0x80,
        /// 0x00, 0x00} gives 1.0f. Shorter input fills only the low-order bytes, which hold
        /// mantissa bits, so it does not give a scaled number.
        /// </summary>
        public static Single ConvertSingle(this byte[] sender, int index = 0, int length = -1)
        {
            try
            {
                int offset = 0;
                byte[] buf = new byte[4];
                if (sender == null) return 0;
                if (length < 1) length = sender.Length;

                if (length > buf.Length) length = buf.Length;
                offset = buf.Length - length;

                Array.Copy(sender, index, buf, offset, length);
                if (BitConverter.IsLittleEndian) Array.Reverse(buf);
                return BitConverter.ToSingle(buf, 0);
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }
        /// <summary>
        /// Reads eight big-endian bytes as double-precision bits, so {0x3F, 0xF0, 0, 0, 0, 0, 0, 0}
        /// gives 1.0.
        /// </summary>
        public static Double ConvertDouble(this byte[] sender, int index = 0, int length = -1)
        {
            try
            {
                int offset = 0;
                byte[] buf = new byte[8];
                if (sender == null) return 0;
                if (length < 1) length = sender.Length;

                if (length > buf.Length) length = buf.Length;
                offset = buf.Length - length;

                Array.Copy(sender, index, buf, offset, length);
                if (BitConverter.IsLittleEndian) Array.Reverse(buf);
                return BitConverter.ToDouble(buf, 0);
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                throw e;
            }
        }

        /// <summary>
        /// Deserializes a BinaryFormatter payload into T, with ObjectBinder deciding which type
        /// names the payload may use. A null array, a disallowed type, a malformed stream or a root
        /// object that is not a T throws inside the try, and the exception is logged and turned
        /// into null.
        /// </summary>
        public static T ToObject<T>(this byte[] array) where T : class, new()
        {
            try
            {
                T result = new T();
                using (MemoryStream ms = new MemoryStream(array))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The binder is set before Deserialize so that it sees every type name in the
                    // payload, the root's included.
                    bf.Binder = new ObjectBinder(typeof(T));
                    ms.Position = 0;
                    result = (T)bf.Deserialize(ms);
                    return result;
                }
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                return default(T);
            }
        }

        /// <summary>
        /// Lets received bytes bring back only the expected type's own assembly types, plain values and
        /// the generic collections that hold them.
        /// </summary>
        private sealed class ObjectBinder : SerializationBinder
        {
            /// <summary>
            /// This is the assembly of the expected type, and every type from it is accepted.
            /// </summary>
            private readonly System.Reflection.Assembly owner;

            public ObjectBinder(Type expected)
            {
                owner = expected.Assembly;
            }

            /// <summary>
            /// Resolves the payload's type name together with its assembly. An unresolvable or
            /// disallowed name throws SerializationException, which stops the whole
            /// deserialization.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
                if (type == null || !IsAllowed(type))
                    throw new SerializationException(string.Format("Type {0} is not allowed here.", typeName));
                return type;
            }

            private bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, so int[] and arrays of the owner's
                // types pass.
                if (type.IsArray) return IsAllowed(type.GetElementType());
                // Generic types pass only for List, Dictionary, KeyValuePair and the generic type
                // behind EqualityComparer<string>.Default, which a Dictionary stores as its
                // comparer, and only when every type argument passes too. Dictionary<string,
                // int[]> is accepted, but List<object> is rejected when T comes from the
                // application's own assembly.
                if (type.IsGenericType)
                {
                    Type definition = type.GetGenericTypeDefinition();
                    return (definition == typeof(List<>) || definition == typeof(Dictionary<,>) || definition == typeof(KeyValuePair<,>)
                        || definition == EqualityComparer<string>.Default.GetType().GetGenericTypeDefinition())
                        && type.GetGenericArguments().All(IsAllowed);
                }
                // Any other type must be a primitive such as int or double, or be string, DateTime
                // or decimal, or come from the owner assembly, so enums defined in other
                // assemblies are rejected.
                return type.IsPrimitive || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal) || type.Assembly == owner;
            }
        }
    }
}
