/*
 * Turns text logs of SECS messages back into message objects. ReadSecsLogFile or ReadSecsLogByText
 * splits the log into lines and uses isStartLine to find header lines. The lines up to the next
 * header become that message's body, and MakeSimpleLogSecsMessage reads the stream, function, wait
 * bit, time and system bytes from the header. MakeMessage converts each logged message and
 * rebuilds its body through MakeSecsItem. MakeSecsItem recurses through MakeLogParseItem with a
 * line index shared by ref and parses each line with makeFormatCode plus makeValue and ToValue,
 * and the results are dealt into groups of at most maxCnt.
 */
using SELTEVIA.Hsms.SECSII;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SELTEVIA.Hsms.Utils
{
    /// <summary>
    /// All members are static and the class has no fields, so every parse works only on the lists
    /// and strings passed in and nothing carries over between calls.
    /// </summary>
    public static class LogParseUtil
    {
        /// <summary>
        /// Reads the format code, and a name if there is one, from one item line. Commas and '['
        /// become '|' separators and '&lt;', '&gt;', single quotes and ']' are removed. The first
        /// piece is then the format text, the second the bracket contents, and a third piece, if
        /// any, is trimmed into name. Example: "&lt;L[2]&gt;" becomes "L|2", giving L and an empty
        /// name. Enum.TryParse is case-sensitive here, so text it can't match, such as "u4", yields
        /// Jis8.
        /// </summary>
        private static ItemFormatCode makeFormatCode(String str, out string name)
        {
            name = "";
            String[] s = str.Trim().Replace(",", "|")
                                   .Replace("<", "")
                                   .Replace(">", "")
                                   .Replace("'", "")
                                   .Replace("]", "")
                                   .Replace("[", "|")
                                   .Split('|');

            if (s.Count() > 2)
            {
                name = s[2].Trim();
            }
            ItemFormatCode fCode = ItemFormatCode.A;
            if (Enum.TryParse(s[0], out fCode))
            {
                return fCode;
            }
            else
            {
                // With Jis8, ToValue takes its element path, where no case matches, so the item
                // gets a Count but no Value.
                return ItemFormatCode.Jis8;
            }
        }

        /// <summary>
        /// The value is the text between the first and second single quote, e.g. "&lt;U1[2] '1
        /// 2'&gt;" gives "1 2". The line must hold at least one quote, or reading s[1] throws. The
        /// item passed in is filled by ToValue and returned as the same object.
        /// </summary>
        private static SecsItem makeValue(SecsItem item, String str)
        {
            String[] s = str.Trim().Replace("'", "|").Split('|');

            return ToValue (item, s[1]);
        }

        /// <summary>
        /// Fills item.Value and item.Count from value according to the item's FormatCode and
        /// returns the same item. Non-ASCII values are split on single spaces, and each empty piece
        /// left by doubled spaces counts as "0". One piece gives a scalar of the element type, and
        /// more than one gives an array of it.
        /// </summary>
        private static SecsItem ToValue(SecsItem item, String value)
        {
            // Anything after the first ':' is a logged description and is dropped; an ASCII value
            // is kept whole, as it may hold a colon itself, e.g. a time.
            if (!item.FormatCode.Equals(ItemFormatCode.A)) value = value.Split(':')[0];
            // Example for U1: "1 2  3" splits into "1", "2", "", "3" and becomes 1, 2, 0, 3 with
            // Count 4. An empty value still yields one piece, "0", so it parses as a scalar zero.
            List<String> strs = value.Split(' ').ToList();
            List<String> proc = strs.ConvertAll(delegate (string a) {
                return String.IsNullOrEmpty(a) ? "0" : a;
            }).ToList();
            // Count is the number of pieces. The A case below replaces it with the string length,
            // and L and Any keep it.
            item.Count = proc.Count();
            switch (item.FormatCode)
            {
                // An ASCII value is stored as the whole string with its spaces, and Count is its
                // character count, e.g. 'abc' gives 3.
                case ItemFormatCode.A:
                    item.Value = value;
                    item.Count = value.Length;
                    break;
                // L and Any get no Value here, only the piece Count set above.
                case ItemFormatCode.L:
                    break;
                case ItemFormatCode.Any:
                    break;
                default :
                    // A single piece is stored as a scalar, not a one-element array, e.g. U4 '7'
                    // gives a UInt32 of 7. The break after the inner switch leaves the outer
                    // switch, so the array code below is skipped.
                    if (proc.Count().Equals(1))
                    {
                        string v = proc.Count() > 0 ? proc[0] : "0";
                        // True and False are rewritten as 1 and 0 for every numeric type, not only
                        // BOOL, so a logged True under I4 parses as 1.
                        v = v.Replace("True", "1").Replace("False", "0");
                        switch (item.FormatCode)
                        {
                            // Every parse below falls back to a zero of its element type when the
                            // text doesn't parse or is out of range, e.g. 300 for B gives 0
                            // because Byte.Parse overflows.
                            case ItemFormatCode.B:
                                try
                                {
                                    item.Value = Byte.Parse(v);
                                }
                                catch (Exception)
                                {
                                    item.Value = (Byte)0;
                                }
                                break;
                            // BOOL accepts 0 and 1 first, then whatever bool.Parse accepts, which
                            // ignores case; anything else becomes false.
                            case ItemFormatCode.BOOL:
                                try
                                {
                                    item.Value = v.Equals("0") ? false : (v.Equals("1") ? true : bool.Parse(v));
                                }
                                catch (Exception)
                                {
                                    item.Value = false;
                                }
                                break;
                            // float.Parse and double.Parse use the current culture, so how a
                            // separator such as '.' or ',' in the log is read depends on the
                            // machine running this.
                            case ItemFormatCode.F4:
                                try
                                {
                                    item.Value = (float)float.Parse(v);
                                }
                                catch (Exception)
                                {
                                    item.Value = (float)0.0;
                                }
                                break;
                            case ItemFormatCode.F8:
                                try
                                {
                                    item.Value = (double)double.Parse(v);
                                }
                                catch (Exception)
                                {
                                    item.Value = (double)(0.0);
                                }
                                break;
                            case ItemFormatCode.I1:
                                try
                                {
                                    item.Value = (sbyte)sbyte.Parse(v);
                                }
                                catch (Exception)
                                {
                                    item.Value = (sbyte)(0);
                                }
                                break;
                            case ItemFormatCode.I2:
                                try
                                {
                                    item.Value = (Int16)Int16.Parse(v);
                                }
                                catch (Exception)
                                {
                                    item.Value = (Int16)(0);
                                }
                                break;
                            case ItemFormatCode.I4:
                                try
                                {
                                    item.Value = Int32.Parse(v);
                                }
                                catch (Exception)
                                {
                                    item.Value = (Int32)(0);
                                }
                                break;
                            case ItemFormatCode.I8:
                                try
                                {
                                    item.Value = (Int64)Int64.Parse(v);
                                }
                                catch (Exception)
                                {
                                    item.Value = (Int64)(0);
                                }
                                break;
                            // U1 and B both produce a Byte, so the two codes give the same value
                            // type.
                            case ItemFormatCode.U1:
                                try
                                {
                                    item.Value = (Byte)Byte.Parse(v);
                                }
                                catch (Exception)
                                {
                                    item.Value = (Byte)(0);
                                }
                                break;
                            case ItemFormatCode.U2:
                                try
                                {
                                    item.Value = (UInt16)UInt16.Parse(v);
                                }
                                catch (Exception)
                                {
                                    item.Value = (UInt16)(0);
                                }
                                break;
                            case ItemFormatCode.U4:
                                try
                                {
                                    item.Value = (UInt32)UInt32.Parse(v);
                                }
                                catch (Exception)
                                {
                                    item.Value = (UInt32)(0);
                                }
                                break;
                            case ItemFormatCode.U8:
                                try
                                {
                                    item.Value = (UInt64)UInt64.Parse(v);
                                }
                                catch (Exception)
                                {
                                    item.Value = (UInt64)0;
                                }
                                break;
                            default:
                                break;
                        }
                        break;

                    }
                    if (proc.Count() < item.Count)
                    {
                        for (int idx = proc.Count; idx < item.Count; idx++)
                        {
                            proc.Add("0");
                        }
                    }
                    else
                    {
                        String[] procs = new String[item.Count];
                        Array.Copy(proc.ToArray(), 0, procs, 0, procs.Length);
                        proc = procs.ToList();
                    }
                    // Each element that fails to parse becomes zero. I2 gives a double array.
                    switch (item.FormatCode)
                    {
                        // Each case builds an array of the element type with one entry per piece,
                        // in order, so the array length matches Count.
                        case ItemFormatCode.B:
                            item.Value = proc.ConvertAll(delegate (string a) {
                                try
                                {
                                    return Byte.Parse(a);
                                }
                                catch (Exception)
                                {
                                    return (Byte)0;
                                }
                            }).ToArray();
                            break;
                        // Same rule as the scalar BOOL case, but True and False were not rewritten
                        // on this path, so bool.Parse reads them directly.
                        case ItemFormatCode.BOOL:
                            item.Value = proc.ConvertAll(delegate (String a) {
                                try
                                {
                                    return a.Equals("0") ? false : (a.Equals("1") ? true : bool.Parse(a));
                                }
                                catch (Exception)
                                {
                                    return false;
                                }
                            }).ToArray();
                            break;
                        case ItemFormatCode.F4:
                            item.Value = proc.ConvertAll(delegate (String a) {
                                try
                                {
                                    return (float)float.Parse(a);
                                }
                                catch (Exception)
                                {
                                    return (float)0.0;
                                }
                            }).ToArray();
                            break;
                        case ItemFormatCode.F8:
                            item.Value = proc.ConvertAll(delegate (String a) {
                                try
                                {
                                    return (double)double.Parse(a);
                                }
                                catch (Exception)
                                {
                                    return 0.0;
                                }
                            }).ToArray();
                            break;
                        case ItemFormatCode.I1:
                            item.Value = proc.ConvertAll(delegate (String a) {
                                try
                                {
                                    return (sbyte)sbyte.Parse(a);
                                }
                                catch (Exception)
                                {
                                    return (sbyte)0;
                                }
                            }).ToArray();
                            break;
                        // Gives an Int16 array, e.g. "-1 40000" gives -1 and 0, because 40000 is
                        // beyond the Int16 range.
                        case ItemFormatCode.I2:
                            item.Value = proc.ConvertAll(delegate (String a) {
                                try
                                {
                                    return (Int16)Int16.Parse(a);
                                }
                                catch (Exception)
                                {
                                    return (Int16)0;
                                }
                            }).ToArray();
                            break;
                        case ItemFormatCode.I4:
                            item.Value = proc.ConvertAll(delegate (String a) {
                                try
                                {
                                    return Int32.Parse(a);
                                }
                                catch (Exception)
                                {
                                    return 0;
                                }
                            }).ToArray();
                            break;
                        case ItemFormatCode.I8:
                            item.Value = proc.ConvertAll(delegate (String a) {
                                try
                                {
                                    return Int64.Parse(a);
                                }
                                catch (Exception)
                                {
                                    return (Int64)0;
                                }
                            }).ToArray();
                            break;
                        case ItemFormatCode.U1:
                            item.Value = proc.ConvertAll(delegate (String a) {
                                try
                                {
                                    return (Byte)Byte.Parse(a);
                                }
                                catch (Exception)
                                {
                                    return (Byte)0;
                                }
                            }).ToArray();
                            break;
                        case ItemFormatCode.U2:
                            item.Value = proc.ConvertAll(delegate (String a) {
                                try
                                {
                                    return (UInt16)UInt16.Parse(a);
                                }
                                catch (Exception)
                                {
                                    return (UInt16)0;
                                }
                            }).ToArray();
                            break;
                        case ItemFormatCode.U4:
                            item.Value = proc.ConvertAll(delegate (String a) {
                                try
                                {
                                    return (UInt32)UInt32.Parse(a);
                                }
                                catch (Exception)
                                {
                                    return (UInt32)0;
                                }
                            }).ToArray();
                            break;
                        case ItemFormatCode.U8:
                            item.Value = proc.ConvertAll(delegate (String a) {
                                try
                                {
                                    return (UInt64)UInt64.Parse(a);
                                }
                                catch (Exception)
                                {
                                    return (UInt64)0;
                                }
                            }).ToArray();
                            break;
                    }
                    break;
            }

            return item;
        }

        #region delegate function

        /// <summary>
        /// Reads one item, and for a list all of its children, from items while advancing the
        /// shared index. index must point at the line before the one to read, since it is
        /// incremented first. Closing '&gt;' lines are never read, so the count in a list header,
        /// not the layout of the lines, decides which line belongs to which list.
        /// </summary>
        static SecsItem MakeLogParseItem(List<string> items, ref int index)
        { 
            string name = "";
            index++;
            ItemFormatCode itemFormat = makeFormatCode(items[index].Trim(), out name);
            if (itemFormat.Equals(ItemFormatCode.L))
            {
                SecsItem li = new SecsItem();
                li.FormatCode = itemFormat;
                li.Name = name;
                // The child count is the text between '[' and ']' with every 'V' removed. Example:
                // "<L[2]" becomes "<L|2|", so piece 1 gives 2. A missing or non-numeric count
                // makes int.Parse throw.
                li.Count = int.Parse(items[index].Trim().Replace("]", "|")
                                                   .Replace("[", "|").Split('|')[1].Replace("V", ""));

                // Example: with index at -1 and the lines "<L[2]", "<U1[1] '5'>" and "<A[3]
                // 'abc'>", the list is read from the first line, its children from the second and
                // third, and index is left at 2. If a header promises more children than there are
                // lines left, items[index] throws.
                for (int i = 0; i < li.Count; i++)
                {
                    li.Items.Add(MakeLogParseItem(items, ref index));
                }

                return li;
            }
            else
            {
                SecsItem li = new SecsItem();
                li.FormatCode = itemFormat;
                li.Name = name;
                // makeValue fills and returns this same object, so the reassignment keeps the name
                // and format code set above.
                li = makeValue(li, items[index].Trim());

                return li;
            }
        }

        /// <summary>
        /// Builds the item tree for one message body, where items holds its lines in order. The
        /// first entry decides the shape. A list is re-read from the start through MakeLogParseItem
        /// with index -1, which parses its header again and replaces the item set up here. Any
        /// other format is parsed from the first entry alone, and later entries are ignored. Parse
        /// errors are thrown to the caller.
        /// </summary>
        public static SecsItem MakeSecsItem(List<string> items)
        {
            SecsItem item = new SecsItem();

            int index = 0;
            string str = items[index].TrimEnd();

            str = str.Trim();
            string name = "";
            item.FormatCode = makeFormatCode(str, out name);
            item.Name = name;

            if (item.FormatCode.Equals(ItemFormatCode.L))
            {
                index = -1;
                item = MakeLogParseItem(items, ref index);
            }
            else
            {
                item = makeValue(item, str);
            }

            return item;
        }

        /// <summary>
        /// 로그 파일로 저장된 내용 읽어들이기
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static List<LogSimpleSecsMessage> ReadSecsLogFile(String file)
        {
            // Returns one LogSimpleSecsMessage per header line, in file order. The whole file is
            // read into memory before any parsing.
            List<LogSimpleSecsMessage> msgs = new List<LogSimpleSecsMessage>();

            try
            { 
                List<String> lines = new List<string>();

                // FileShare.ReadWrite lets the file be opened while another process still has it
                // open for writing.
                using (StreamReader sr = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    String line = "";
                    while ((line = sr.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }
                }

                // Lines before the first header are skipped. Every later line is either a header
                // or part of the body of the header before it.
                for (int i = 0; i < lines.Count; i++)
                {
                    // When this header is the last line, isStartLine(lines, i + 1) is true because
                    // the index is past the end. The || then stops before lines[i + 1] is read, so
                    // a final header gets an empty body instead of an index error.
                    if (isStartLine(lines, i))
                    {
                        //시작라인 처리
                        var msg = lines[i];

                        // When the next line is also a header, another log line ("[" first) or the
                        // end of the file, the message has no body and is stored with an empty log
                        // string.
                        if (isStartLine(lines, i + 1) || lines[i + 1].StartsWith("["))
                        {
                            //다음라인이 시작라인이면 BODY가 없고 PUT된경우 처리.
                            msgs.Add(MakeSimpleLogSecsMessage(msg, ""));
                        }
                        else
                        {
                            if (!lines[i + 1].StartsWith("["))
                            {
                                List<String> logMsgs = new List<string>();

                                // The do-while always takes at least one line. After the first
                                // line, only a header or the end of the lines stops it, so later
                                // lines beginning with '[' that aren't headers stay in the body. i
                                // is left on the last body line, and the for loop's increment
                                // moves it to the next header.
                                do
                                {
                                    var logMsg = lines[++i];

                                    logMsgs.Add(logMsg);

                                } while (!isStartLine(lines, i + 1));

                                // Body lines are joined with CRLF, which MakeMessage splits on
                                // again to get the item lines back.
                                msgs.Add(MakeSimpleLogSecsMessage(msg, String.Join("\r\n", logMsgs.ToArray<string>())));
                            }
                        }
                    }
                }

                return msgs;
            }
            catch (Exception exp)
            { 
                throw exp;
            }
        }

        /// <summary>
        /// True past the end of lines or when the line's last character is '&gt;'. An empty line
        /// throws, since it has no last character.
        /// </summary>
        static bool isEndtLine(List<string> lines, int index)
        {
            if (lines.Count() <= index)
            {
                return true;
            }

            String str = lines[index];

            return str[str.Length - 1].Equals('>');

        }

        /// <summary>
        /// Any exception inside, such as an index past the end of items, is caught and gives null.
        /// The list loop below leaves such results out.
        /// </summary>
        static SecsItem makeSecsItem(List<String> items, int index)
        {
            try
            {
                string item = items[index];

                SecsItem li = new SecsItem();

                if (li.FormatCode.Equals(ItemFormatCode.Jis8))
                {
                    return null;
                }

                switch (li.FormatCode)
                {
                    case ItemFormatCode.L:
                        item = items[++index];

                        SecsItem subItemLi = makeSecsItem(items, index);

                        if (subItemLi != null)
                        {
                            li.Items.Add(subItemLi);

                            // index is advanced before each read, so each pass reads the entry
                            // after the previous one. The loop ends at an entry ending in '>' or
                            // past the end.
                            while (!isEndtLine(items, ++index))
                            {
                                SecsItem nextItemLi = makeSecsItem(items, index);
                                if (nextItemLi != null)
                                {
                                    li.Items.Add(nextItemLi);
                                    li.Count = li.Items.Count;
                                }

                            }
                        }
                        return li;

                    default:
                        return li;
                }
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Maps exact, case-sensitive format text to ItemFormatCode. Any text not listed, including
        /// lowercase forms and names such as Jis8 or Any, throws instead of falling back the way
        /// makeFormatCode does.
        /// </summary>
        static ItemFormatCode ItemFormatCodeFromText(String itemFormat)
        {
            switch (itemFormat)
            {
                case "L":
                    return ItemFormatCode.L;

                case "B":
                    return ItemFormatCode.B;

                case "BOOL":
                    return ItemFormatCode.BOOL;

                case "A":
                    return ItemFormatCode.A;

                case "MultibyteCharacter":
                    return ItemFormatCode.MultibyteCharacter;

                case "I8":
                    return ItemFormatCode.I8;

                case "I1":
                    return ItemFormatCode.I1;

                case "I2":
                    return ItemFormatCode.I2;

                case "I4":
                    return ItemFormatCode.I4;

                case "F8":
                    return ItemFormatCode.F8;

                case "F4":
                    return ItemFormatCode.F4;

                case "U8":
                    return ItemFormatCode.U8;

                case "U1":
                    return ItemFormatCode.U1;

                case "U2":
                    return ItemFormatCode.U2;

                case "U4":
                    return ItemFormatCode.U4;

                default:
                    throw new Exception(String.Format("Unknown Item Foramt:{0}", itemFormat));
            }
        }

        /// <summary>
        /// Decides whether a line is a message header. An index past the end counts as a header, so
        /// a caller's lookahead at i + 1 ends a body at the end of the lines. The line is split on
        /// spaces with blank tokens dropped. It needs at least six tokens, with the sixth being
        /// SEND, RCVD or WARN, matched case-sensitively.
        /// </summary>
        static bool isStartLine(List<String> lines, int index)
        {
            if (lines.Count() <= index)
            {
                return true;
            }

            String str = lines[index];
            List<string> strs = str.Split(' ').ToList();
            string[] sp
                = strs.Where(a => !a.Trim().Equals("")).ToArray();

            //[MESSAGE --- ][2016/02/21] [10:10:34.299] [CEID,DATA...][S6F11W][SEND][][SystemBytes[557890036]]
            if (sp.Count() < 6)
            {
                return false;
            }
            String type = sp[5].Trim();

            // The last token is checked, not a fixed position, so extra tokens between the
            // direction and the system bytes still pass.
            String msgSystemByteInfo = sp[sp.Length - 1];

            if (!msgSystemByteInfo.StartsWith("SystemBytes["))
            {
                return false;
            }

            if (!(type.Equals("SEND") || type.Equals("RCVD") || type.Equals("WARN")))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same header and body rules as ReadSecsLogFile, but for text already in memory. Splitting
        /// only on '\n' leaves a trailing '\r' on each line of CRLF text. Body lines keep it when
        /// they are joined with CRLF, and the later Trim calls in item parsing remove it.
        /// </summary>
        public static List<LogSimpleSecsMessage> ReadSecsLogByText(String text)
        {
            List<LogSimpleSecsMessage> msgs = new List<LogSimpleSecsMessage>();

            try
            {
                List<String> lines = text.Split('\n').ToList();

                for (int i = 0; i < lines.Count; i++)
                {
                    if (isStartLine(lines, i))
                    {
                        //시작라인 처리
                        var msg = lines[i];

                        // As in the file version, the || keeps lines[i + 1] from being read when i
                        // is the last line.
                        if (isStartLine(lines, i + 1) || lines[i + 1].StartsWith("["))
                        {
                            //다음라인이 시작라인이면 BODY가 없고 PUT된경우 처리.
                            msgs.Add(MakeSimpleLogSecsMessage(msg, ""));
                        }
                        else
                        {
                            if (!lines[i + 1].StartsWith("["))
                            {
                                List<String> logMsgs = new List<string>();
                                
                                do
                                {
                                    var logMsg = lines[++i];
                                    logMsgs.Add(logMsg);
                                }
                                while (!isStartLine(lines, i + 1));

                                msgs.Add(MakeSimpleLogSecsMessage(msg, String.Join("\r\n", logMsgs.ToArray<string>())));
                            }
                        }
                    }
                }

                return msgs;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Parses a header line into a LogSimpleSecsMessage. Tokens are the space-separated parts
        /// with empty ones dropped. The fourth and fifth tokens give LogTime, with the leading '['
        /// and trailing ']' removed and a space between them. The seventh token is the name, and
        /// the eighth must be exactly W to set the wait bit. At least eight tokens are needed, or
        /// reading sp[7] throws.
        /// </summary>
        public static LogSimpleSecsMessage MakeSimpleLogSecsMessage(String msg, String logMsg)
        {
            List<String> strs = msg.Split(' ').ToList();
            // Example: a seventh token S6F11 loses every 'S' to give 6F11, which splits on 'F'
            // into stream 6 and function 11; S6F11W would make int.Parse throw. A last token
            // SystemBytes[42] loses its ']', and the part after '[' gives 42. A body of just '.'
            // is stored as empty, and Direction is always Both.
            String[] sp
                = strs.Where(a => !a.Equals("")).ToArray();
            //[MESSAGE --- ][2016/02/21] [10:10:34.299] [CEID,DATA...][S6F11W][SEND][][SystemBytes[557890036]]

            LogSimpleSecsMessage lsMsg = new LogSimpleSecsMessage
            { 
                Name = sp[6].Trim(),
                LogString = logMsg.Equals(".") ? "" : logMsg,
                LogTime = string.Format("{0} {1}", sp[3].Replace("[", ""), sp[4].Replace("]", "")),
                Stream = int.Parse(sp[6].Replace("S", "").Split('F')[0]),
                Function = int.Parse(sp[6].Replace("S", "").Split('F')[1]),
                Direction = MessageDirection.Both,
                WaitBit = sp[7].Trim().Equals("W"),
                SystemBytes = UInt32.Parse(sp[sp.Length - 1].Replace("]", "").Split('[')[1])
            };

            return lsMsg;
        }
        #endregion

        /// <summary>
        /// Converts logged messages to SecsMessage objects and deals them, in input order, into
        /// groups of up to maxCnt. A new empty group starts each time the current one reaches
        /// maxCnt, so the last group can be empty: 4 messages with maxCnt 2 give groups of 2, 2 and
        /// 0. With maxCnt 0 or less, the size never matches after an add, so everything lands in
        /// one group.
        /// </summary>
        public static List<List<SecsMessage>> MakeMessage(int maxCnt, List<LogSimpleSecsMessage> logSecsMessages)
        {
            List<List<SecsMessage>> Lst_grp = new List<List<SecsMessage>>();
            Lst_grp.Add(new List<SecsMessage>());

            // Holds the names of messages already kept with a body, so a later bodied message with
            // the same name is dropped. Bodiless messages are neither checked against it nor added
            // to it.
            List<string> Lst_all = new List<string>();
            for (int i = 0; i < logSecsMessages.Count; i++)
            {
                LogSimpleSecsMessage item = logSecsMessages[i];
                // The conversion makes a new SecsMessage without the name, so the name (SxFy from
                // the log header) is copied for the one-per-name filter below.
                SecsMessage msg = item;
                msg.Name = item.Name;
                string grp = "log...";
                msg.Group = grp;

                // Clears the name on the caller's LogSimpleSecsMessage after its value was copied
                // into msg.Name, so the input list changes.
                item.Name = "";
                // A message whose body was empty, or was just '.', is kept with no items whatever
                // its name, and it counts toward the group size.
                if (item.LogString.Equals(""))
                {
                    Lst_grp[Lst_grp.Count() - 1].Add(msg);
                    int cntGroup = Lst_grp[Lst_grp.Count() - 1].Count();
                    if (cntGroup.Equals(maxCnt))
                    {
                        Lst_grp.Add(new List<SecsMessage>());
                    }
                }
                else
                {
                    // The CRLF-joined body is split back into its lines. A '|' inside a logged
                    // value would split that line as well.
                    List<string> items = item.LogString.Replace("\r\n", "|").Split('|').ToList();

                    try
                    {
                        // If parsing the body throws, the empty catch below leaves the message out
                        // of every group, and the loop goes on with the next message.
                        SecsItem smItem = MakeSecsItem(items);
                        if (smItem != null)
                        {
                            msg.Items.Add(smItem);

                            // A repeat of an earlier name is dropped even if its body differs,
                            // e.g. of two S6F11 messages with bodies only the first is kept.
                            if (!Lst_all.Contains(msg.Name))
                            {
                                Lst_grp[Lst_grp.Count() - 1].Add(msg);
                                Lst_all.Add(msg.Name);
                                int cntGroup = Lst_grp[Lst_grp.Count() - 1].Count();
                                if (cntGroup.Equals(maxCnt))
                                {
                                    Lst_grp.Add(new List<SecsMessage>());
                                }
                            }
                        }
                    }
                    catch (Exception)
                    { 
                    }
                }
            }

            // Always holds at least one group, which may be empty, even when logSecsMessages is
            // empty.
            return Lst_grp;
        }
    }
}
