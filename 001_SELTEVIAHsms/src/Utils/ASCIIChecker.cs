/*
 * Maps each CharacterEncoding value to a .NET Encoding through a table that is built on first use
 * and kept in a static field.
 */
using System.Collections.Generic;
using System.Text;

using SELTEVIA.Hsms.SECSII;


namespace SELTEVIA.Hsms.Utils
{
    public static class ASCIIChecker
    {
        private static Dictionary<CharacterEncoding, Encoding> dic;

        public static Encoding GetEncoding(CharacterEncoding encoding)
        {
            // Later calls reuse the table. If two threads race on the first call, each builds a
            // full table and the last assignment wins. If any GetEncoding call throws, the field
            // stays null and the next call tries again.
            if (dic == null)
            {
                // Filled before it is published, so a failing code page never leaves a half-filled table.
                var dic = new Dictionary<CharacterEncoding,Encoding>();

                dic.Add(CharacterEncoding.ISO10646, Encoding.Unicode);
                // Encoding.Default depends on the platform: it is the ANSI code page on .NET
                // Framework and UTF-8 on .NET Core.
                dic.Add(CharacterEncoding.None, Encoding.Default);
                dic.Add(CharacterEncoding.UTF_8, Encoding.GetEncoding(65001));
                dic.Add(CharacterEncoding.ISO646, Encoding.ASCII);
                dic.Add(CharacterEncoding.ISO8859_1, Encoding.GetEncoding(28591));
                dic.Add(CharacterEncoding.ISO8859_11, Encoding.GetEncoding(874));
                dic.Add(CharacterEncoding.TIS620, Encoding.GetEncoding(874));
                dic.Add(CharacterEncoding.IS13194, Encoding.GetEncoding(57002));
                dic.Add(CharacterEncoding.SHIFT_JIS, Encoding.GetEncoding(932));
                dic.Add(CharacterEncoding.JAPANESE, Encoding.GetEncoding(51932));
                dic.Add(CharacterEncoding.KOREAN, Encoding.GetEncoding(51949));
                dic.Add(CharacterEncoding.CHINESE_GB, Encoding.GetEncoding(936));
                Encoding eucCn;
                try { eucCn = Encoding.GetEncoding(51936); }
                // Mono has no code page 51936; 936 (GBK) encodes the same GB2312 bytes.
                catch (System.NotSupportedException) { eucCn = Encoding.GetEncoding(936); }
                dic.Add(CharacterEncoding.CHINESE_EUC_CN, eucCn);
                dic.Add(CharacterEncoding.CHINESE_BIG5, Encoding.GetEncoding(950));
                dic.Add(CharacterEncoding.CHINESE_EUC_TW, Encoding.GetEncoding(65001));
                ASCIIChecker.dic = dic;
            }

            // This dic is the static field, since the local table is out of scope here. A value
            // with no entry makes the indexer throw KeyNotFoundException.
            return dic[encoding];
        }
    }
}
