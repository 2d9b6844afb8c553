/*
 * Keeps the program's fixed strings in one byte array, which the static constructor transforms in
 * place. Each TextN accessor decodes its own slice as UTF-8 on first call and caches the result.
 * The runtime runs the static constructor before any static member is used, so no accessor can
 * read the array untransformed.
 */
namespace Resources
{
    internal class StringTable
    {
        /// <summary>
        /// After the static constructor this holds UTF-8 bytes, and each accessor reads a fixed
        /// offset and length from it.
        /// </summary>
        internal static byte[] encodedText;
        /// <summary>
        /// One slot per accessor, null until that accessor is first called.
        /// </summary>
        internal static string[] textCache;

        /// <summary>
        /// Decodes length bytes starting at offset and stores the text at index, so later calls for
        /// the same index return the cached string without decoding.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            string text = System.Text.Encoding.UTF8.GetString(encodedText, offset, length);
            textCache[index] = text;
            return text;
        }
        /// <summary>
        /// Each slice starts where the previous one ends, so changing one length means shifting the
        /// offsets of every later accessor, along with the array content.
        /// </summary>
        public static string Text0() => textCache[0] ?? Decode(0, 0, 5);
        public static string Text1() => textCache[1] ?? Decode(1, 5, 0);
        public static string Text2() => textCache[2] ?? Decode(2, 5, 1);
        public static string Text3() => textCache[3] ?? Decode(3, 6, 1);
        public static string Text4() => textCache[4] ?? Decode(4, 7, 2);
        public static string Text5() => textCache[5] ?? Decode(5, 9, 1);
        public static string Text6() => textCache[6] ?? Decode(6, 10, 2);
        public static string Text7() => textCache[7] ?? Decode(7, 12, 21);
        public static string Text8() => textCache[8] ?? Decode(8, 33, 1);
        public static string Text9() => textCache[9] ?? Decode(9, 34, 4);
        public static string Text10() => textCache[10] ?? Decode(10, 38, 3);
        public static string Text11() => textCache[11] ?? Decode(11, 41, 5);
        public static string Text12() => textCache[12] ?? Decode(12, 46, 1);
        public static string Text13() => textCache[13] ?? Decode(13, 47, 4);
        public static string Text14() => textCache[14] ?? Decode(14, 51, 1);
        public static string Text15() => textCache[15] ?? Decode(15, 52, 8);
        public static string Text16() => textCache[16] ?? Decode(16, 60, 7);
        public static string Text17() => textCache[17] ?? Decode(17, 67, 6);
        public static string Text18() => textCache[18] ?? Decode(18, 73, 3);
        public static string Text19() => textCache[19] ?? Decode(19, 76, 26);
        public static string Text20() => textCache[20] ?? Decode(20, 102, 12);
        public static string Text21() => textCache[21] ?? Decode(21, 114, 31);
        public static string Text22() => textCache[22] ?? Decode(22, 145, 7);
        public static string Text23() => textCache[23] ?? Decode(23, 152, 9);
        public static string Text24() => textCache[24] ?? Decode(24, 161, 1);
        public static string Text25() => textCache[25] ?? Decode(25, 162, 19);
        public static string Text26() => textCache[26] ?? Decode(26, 181, 11);
        public static string Text27() => textCache[27] ?? Decode(27, 192, 10);
        public static string Text28() => textCache[28] ?? Decode(28, 202, 41);
        public static string Text29() => textCache[29] ?? Decode(29, 243, 1);

        static StringTable()
        {
            // Thirty slots, one for each of the accessors Text0 to Text29.
            textCache = new string[30];
            // The loop below combines each byte with its own position and 170 by XOR, so any
            // change to an entry must go through the same transform.
            encodedText = new byte[] { 241, 208, 152, 212, 243, 147, 140, 141, 133, 132, 128, 159, 242, 207, 193, 133, 204, 218, 212, 204, 219, 159, 213, 206, 146, 218, 222, 199, 215, 219, 221, 209, 164, 187, 185, 187, 189, 187, 189, 189, 178, 209, 208, 213, 207, 195, 177, 198, 200, 200, 204, 168, 219, 206, 195, 206, 198, 210, 196, 212, 211, 166, 164, 164, 210, 211, 217, 188, 189, 170, 190, 164, 166, 209, 208, 210, 164, 166, 212, 211, 205, 206, 213, 189, 187, 169, 209, 188, 166, 188, 177, 220, 199, 198, 199, 197, 250, 251, 248, 249, 254, 254, 137, 156, 151, 138, 144, 140, 131, 137, 144, 154, 147, 159, 154, 152, 238, 233, 235, 232, 255, 151, 149, 135, 251, 150, 128, 154, 107, 6, 25, 24, 29, 31, 28, 29, 18, 19, 16, 16, 121, 107, 116, 21, 8, 107, 119, 107, 106, 96, 117, 121, 98, 124, 98, 101, 105, 99, 109, 101, 79, 56, 88, 70, 92, 91, 83, 76, 84, 66, 73, 77, 68, 75, 65, 90, 73, 79, 89, 77, 91, 91, 72, 47, 35, 35, 32, 33, 39, 37, 33, 45, 41, 42, 58, 59, 39, 42, 62, 50, 43, 39, 51, 26, 86, 26, 34, 30, 75, 6, 3, 75, 3, 83, 92, 57, 23, 5, 25, 18, 19, 62, 48, 79, 49, 120, 53, 101, 110, 28, 53, 62, 54, 38, 45, 3, 63, 51, 33, 127, 33, 111, 37, 14 };
            // custom string decryption
            for (int i = 0; i < encodedText.Length; i++)
                encodedText[i] = (byte)(encodedText[i] ^ i ^ 170);
        }
    }
}
