/*
 * Converts between big-endian byte sequences and numeric values, whatever the host's byte order.
 * Each read copies the needed bytes out of the buffer through CheckEndian, which reverses them on
 * a little-endian host so BitConverter sees native order. Each write takes BitConverter's native
 * bytes and passes them through the same helper, which puts them into big-endian order.
 */
using System;
using System.Linq;
using System.Text;

namespace SELTEVIA.Hsms.Utils
{
    internal static class EndianChecker
    {

        /// <summary>
        /// Copies length bytes starting at index into a new array, so the caller's buffer is never
        /// changed. If index plus length runs past the end of the buffer, Array.Copy throws
        /// ArgumentException. On a big-endian host the bytes come back in their original order.
        /// </summary>
        private static byte[] CheckEndian(byte[] buffer, int index, int length)
        {
            byte[] tBuffer = new byte[length];
            Array.Copy(buffer, index, tBuffer, 0, length);

            if (BitConverter.IsLittleEndian)
                Array.Reverse(tBuffer);

            return tBuffer;
        }

        public static ushort ToUInt16(byte[] buffer, int index)
        {
            byte[] tBuffer = CheckEndian(buffer, index, 2);
            return BitConverter.ToUInt16(tBuffer, 0);
        }

        public static uint ToUInt32(byte[] buffer, int index)
        {
            // For bytes 00 00 01 02 at index, a little-endian host reverses them to 02 01 00 00,
            // which BitConverter reads as 258.
            byte[] tBuffer = CheckEndian(buffer, index, 4);
            return BitConverter.ToUInt32(tBuffer, 0);
        }

        public static ulong ToUInt64(byte[] buffer, int index)
        {
            byte[] tBuffer = CheckEndian(buffer, index, 8);
            return BitConverter.ToUInt64(tBuffer, 0);
        }

        public static short ToInt16(byte[] buffer, int index)
        {
            byte[] tBuffer = CheckEndian(buffer, index, 2);
            return BitConverter.ToInt16(tBuffer, 0);
        }

        public static int ToInt32(byte[] buffer, int index)
        {
            byte[] tBuffer = CheckEndian(buffer, index, 4);
            return BitConverter.ToInt32(tBuffer, 0);
        }

        public static long ToInt64(byte[] buffer, int index)
        {
            byte[] tBuffer = CheckEndian(buffer, index, 8);
            return BitConverter.ToInt64(tBuffer, 0);
        }

        /// <summary>
        /// Floating-point values travel as their raw IEEE 754 bit patterns: 4 bytes for a float and
        /// 8 for a double.
        /// </summary>
        public static float ToSingle(byte[] buffer, int index)
        {
            byte[] tBuffer = CheckEndian(buffer, index, 4);
            return BitConverter.ToSingle(tBuffer, 0);
        }

        public static double ToDouble(byte[] buffer, int index)
        {
            byte[] tBuffer = CheckEndian(buffer, index, 8);
            return BitConverter.ToDouble(tBuffer, 0);
        }

        public static byte[] GetBytes(Int16 value)
        {
            byte[] tBuffer = BitConverter.GetBytes(value);

            return CheckEndian(tBuffer, 0, tBuffer.Length);
        }

        /// <summary>
        /// For 258, BitConverter on a little-endian host gives 02 01 00 00, and the reversal
        /// returns 00 00 01 02. That is the exact inverse of ToInt32.
        /// </summary>
        public static byte[] GetBytes(Int32 value)
        {
            byte[] tBuffer = BitConverter.GetBytes(value);

            return CheckEndian(tBuffer, 0, tBuffer.Length);
        }

        public static byte[] GetBytes(Int64 value)
        {
            byte[] tBuffer = BitConverter.GetBytes(value);

            return CheckEndian(tBuffer, 0, tBuffer.Length);
        }

        public static byte[] GetBytes(UInt16 value)
        {
            byte[] tBuffer = BitConverter.GetBytes(value);

            return CheckEndian(tBuffer, 0, tBuffer.Length);
        }

        public static byte[] GetBytes(UInt32 value)
        {
            byte[] tBuffer = BitConverter.GetBytes(value);

            return CheckEndian(tBuffer, 0, tBuffer.Length);
        }

        public static byte[] GetBytes(UInt64 value)
        {
            byte[] tBuffer = BitConverter.GetBytes(value);

            return CheckEndian(tBuffer, 0, tBuffer.Length);
        }

        public static byte[] GetBytes(Single value)
        {
            byte[] tBuffer = BitConverter.GetBytes(value);

            return CheckEndian(tBuffer, 0, tBuffer.Length);
        }

        public static byte[] GetBytes(Double value)
        {
            byte[] tBuffer = BitConverter.GetBytes(value);

            return CheckEndian(tBuffer, 0, tBuffer.Length);
        }
    }
}
