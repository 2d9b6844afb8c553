using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace SELTEVIA.IO.MelsecQ.Utils
{
    /// <summary>
    /// Byte forms of the MC protocol binary frames: numbers little endian, a 4-byte value low word
    /// first.
    /// </summary>
    internal static class McConverter
    {
        public static byte[] To3Bytes(int value)
        {
            return new byte[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16) };
        }

        public static byte[] To2Bytes(int value)
        {
            return new byte[] { (byte)value, (byte)(value >> 8) };
        }

        public static byte[] To2Bytes(short value)
        {
            return To2Bytes((int)value);
        }

        public static byte[] To2Bytes(ushort value)
        {
            return To2Bytes((int)value);
        }

        public static byte[] To4Bytes(int value)
        {
            return BitConverter.GetBytes(value);
        }

        public static byte[] To4Bytes(uint value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// ASCII bytes of the text, cut or padded with spaces to len bytes.
        /// </summary>
        public static byte[] To4ASCIIBytesFillSpace(string value, int len)
        {
            value = value ?? "";
            return Encoding.ASCII.GetBytes(value.Length > len ? value.Substring(0, len) : value.PadRight(len, ' '));
        }

        public static string To4ASCII(byte[] value)
        {
            return Encoding.ASCII.GetString(value);
        }

        /// <summary>
        /// Word-unit bit device data: bit 0 of the first byte is the lowest address.
        /// </summary>
        public static BitArray ComposeToBitArray(byte[] value)
        {
            return new BitArray(value);
        }

        /// <summary>
        /// Splits word-unit data into one 2-byte array per word.
        /// </summary>
        public static List<byte[]> ComposeToWord(byte[] value)
        {
            List<byte[]> words = new List<byte[]>();
            for (int i = 0; i + 1 < value.Length; i += 2)
            {
                words.Add(new byte[] { value[i], value[i + 1] });
            }
            return words;
        }
    }
}
