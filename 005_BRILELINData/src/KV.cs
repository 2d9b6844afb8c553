/*
 * Holds one column name and value and renders them as SQL text for the dialect named by
 * DBMgr.Inst.TYPE. QUERY_KEY quotes the name, QUERY_VAL writes the value as a literal or a binary
 * placeholder, and STRING_VAL joins the two into a "column = value" condition or assignment. The
 * model base class builds its SELECT, DELETE, UPDATE and INSERT text from these three properties.
 */
using System;


namespace BRILELIN.Data
{
    public class KV
    {
        public KV(String k, Object v)
        {
            KEY = k;
            VALUE = v;
        }
        public String KEY { get; set; }
        public Object VALUE { get; set; }
        /// <summary>
        /// Closing brackets or double quotes inside the name are doubled so the name stays one
        /// identifier, e.g. a]b becomes [a]]b] on MSSQL. A null KEY is treated as empty, and any
        /// other TYPE yields an empty string.
        /// </summary>
        public String QUERY_KEY
        {
            get
            {
                switch (DBMgr.Inst.TYPE)
                {
                    case "MSSQL":
                        return String.Format("[{0}]", (KEY ?? "").Replace("]", "]]"));
                    case "ORACLE":
                        return String.Format(@"""{0}""", (KEY ?? "").Replace("\"", "\"\""));
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Enums are excluded, so QUERY_VAL sends them to its quoted ToString branch and writes
        /// them by name rather than by number. Every integral and floating-point type counts as
        /// numeric.
        /// </summary>
        private static bool IsNumeric(Type type)
        {
            if (type.IsEnum)
            {
                return false;
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
        public String QUERY_VAL
        {
            get
            {
                // A null VALUE is replaced on the object itself, so it is written as '' and the KV
                // holds the empty string from then on.
                if (VALUE == null)
                {
                    VALUE = "";
                }

                Type type = VALUE.GetType();

                if (VALUE == null)
                {
                    return String.Format("''");
                }
                else 
                {
                    // A DateTime is written as its own value, to the millisecond, in a form the
                    // server reads the same way whatever its language settings.
                    if (type.Name.Equals("DateTime")) 
                    {
                        switch (DBMgr.Inst.TYPE)
                        {
                            case "MSSQL":
                                return String.Format("'{0}'", ((DateTime)VALUE).ToString("yyyy-MM-ddTHH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                            case "ORACLE":
                                return String.Format("TO_TIMESTAMP('{0}', 'YYYY-MM-DD HH24:MI:SS.FF3')", ((DateTime)VALUE).ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                    // Byte arrays are never inlined; baseModel.SeData passes the array alongside
                    // the query on MSSQL to fill this placeholder.
                    if (type.Name.Equals("Byte[]"))
                    {
                        switch (DBMgr.Inst.TYPE)
                        {
                            case "MSSQL":
                                return "@BINARY";
                            case "ORACLE":
                                return ":BINARY";
                        }
                    }

                    // Strings are single-quoted with embedded quotes doubled, so O'Brien becomes
                    // 'O''Brien'.
                    if (type.Equals(typeof(string)))
                    {
                        return String.Format("'{0}'", VALUE.ToString().Replace("'", "''"));
                    }
                    else
                    {
                        // Booleans become the bare digits 1 or 0 on either dialect.
                        if (type.Equals(typeof(Boolean))) 
                        {
                            return (bool)VALUE ? "1" : "0";
                        }
                        // Invariant culture keeps a decimal point whatever the thread culture, so
                        // 1.5 is written 1.5 rather than 1,5, and the number is left unquoted.
                        if (IsNumeric(type))
                        {
                            return Convert.ToString(VALUE, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        // Everything else is quoted through ToString with quotes doubled. This
                        // includes enums, Guid, and DateTime when TYPE is neither dialect.
                        return String.Format("'{0}'", VALUE.ToString().Replace("'", "''"));
                    }

                }
            }
        }

        /// <summary>
        /// Both dialects share one form: KEY Name with VALUE "A" gives [Name] = 'A' on MSSQL and
        /// "Name" = 'A' on Oracle. An unknown TYPE gives an empty string.
        /// </summary>
        public String STRING_VAL
        {
            get
            {
                switch (DBMgr.Inst.TYPE)
                {
                    case "MSSQL":
                        return String.Format("{0} = {1}", QUERY_KEY, QUERY_VAL);
                    case "ORACLE":
                        return String.Format("{0} = {1}", QUERY_KEY, QUERY_VAL);
                    default:
                        return "";
                }
                
            }
        }
    }
}
