// Stand-in for SQL Server's storage engine: the few libsqlite3 calls the stand-in server needs.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SqlServerStandIn
{
    internal static class Sqlite
    {
        const string Lib = "sqlite3";
        public const int ROW = 100, DONE = 101;
        public const int INTEGER = 1, FLOAT = 2, TEXT = 3, BLOB = 4, NULL = 5;
        static readonly IntPtr Transient = new IntPtr(-1);

        [DllImport(Lib)] static extern int sqlite3_open_v2(byte[] name, out IntPtr db, int flags, IntPtr vfs);
        [DllImport(Lib)] public static extern int sqlite3_close_v2(IntPtr db);
        [DllImport(Lib)] static extern int sqlite3_prepare_v2(IntPtr db, IntPtr sql, int n, out IntPtr stmt, out IntPtr tail);
        [DllImport(Lib)] public static extern int sqlite3_step(IntPtr stmt);
        [DllImport(Lib)] public static extern int sqlite3_finalize(IntPtr stmt);
        [DllImport(Lib)] public static extern int sqlite3_changes(IntPtr db);
        [DllImport(Lib)] static extern IntPtr sqlite3_errmsg(IntPtr db);
        [DllImport(Lib)] public static extern int sqlite3_column_count(IntPtr stmt);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_name(IntPtr stmt, int i);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_decltype(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_column_type(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern long sqlite3_column_int64(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern double sqlite3_column_double(IntPtr stmt, int i);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_blob(IntPtr stmt, int i);
        [DllImport(Lib)] static extern IntPtr sqlite3_column_text(IntPtr stmt, int i);
        [DllImport(Lib)] static extern int sqlite3_column_bytes(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_bind_parameter_count(IntPtr stmt);
        [DllImport(Lib)] static extern IntPtr sqlite3_bind_parameter_name(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_bind_null(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_bind_int64(IntPtr stmt, int i, long v);
        [DllImport(Lib)] public static extern int sqlite3_bind_double(IntPtr stmt, int i, double v);
        [DllImport(Lib)] static extern int sqlite3_bind_text(IntPtr stmt, int i, byte[] v, int n, IntPtr free);
        [DllImport(Lib)] static extern int sqlite3_bind_blob(IntPtr stmt, int i, byte[] v, int n, IntPtr free);

        public static IntPtr Open(string file)
        {
            IntPtr db;
            // READWRITE | CREATE | URI
            if (sqlite3_open_v2(Utf8Z(file), out db, 0x02 | 0x04 | 0x40, IntPtr.Zero) != 0)
                throw new InvalidOperationException(Error(db));
            return db;
        }

        public static string Error(IntPtr db) => Str(sqlite3_errmsg(db));

        /// <summary>Prepares the first statement of sql; rest gets what follows it.</summary>
        public static IntPtr Prepare(IntPtr db, string sql, out string rest)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(sql);
            GCHandle h = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                IntPtr p = h.AddrOfPinnedObject(), stmt, tail;
                if (sqlite3_prepare_v2(db, p, bytes.Length, out stmt, out tail) != 0)
                    throw new InvalidOperationException(Error(db));
                int used = (int)(tail.ToInt64() - p.ToInt64());
                rest = Encoding.UTF8.GetString(bytes, used, bytes.Length - used);
                return stmt;
            }
            finally { h.Free(); }
        }

        public static string ColumnName(IntPtr s, int i) => Str(sqlite3_column_name(s, i));
        public static string DeclType(IntPtr s, int i) => Str(sqlite3_column_decltype(s, i));
        public static string ParamName(IntPtr s, int i) => Str(sqlite3_bind_parameter_name(s, i));

        public static object Value(IntPtr s, int i)
        {
            switch (sqlite3_column_type(s, i))
            {
                // A SQLite column has no fixed type, so one column can give a long in one row and
                // a string in another, where SQL Server gives each column one type.
                case INTEGER: return sqlite3_column_int64(s, i);
                case FLOAT: return sqlite3_column_double(s, i);
                case NULL: return null;
                case BLOB:
                    byte[] b = new byte[sqlite3_column_bytes(s, i)];
                    if (b.Length > 0) Marshal.Copy(sqlite3_column_blob(s, i), b, 0, b.Length);
                    return b;
                default:
                    IntPtr t = sqlite3_column_text(s, i);
                    byte[] u = new byte[sqlite3_column_bytes(s, i)];
                    if (u.Length > 0) Marshal.Copy(t, u, 0, u.Length);
                    // Dates come back here as strings, since SQLite has no date type.
                    return Encoding.UTF8.GetString(u);
            }
        }

        public static void BindText(IntPtr s, int i, string v)
        {
            byte[] b = Encoding.UTF8.GetBytes(v);
            sqlite3_bind_text(s, i, b, b.Length, Transient);
        }

        public static void BindBlob(IntPtr s, int i, byte[] v) => sqlite3_bind_blob(s, i, v, v.Length, Transient);

        static byte[] Utf8Z(string s) => Encoding.UTF8.GetBytes(s + "\0");

        static string Str(IntPtr p)
        {
            if (p == IntPtr.Zero) return null;
            int n = 0;
            while (Marshal.ReadByte(p, n) != 0) n++;
            byte[] b = new byte[n];
            Marshal.Copy(p, b, 0, n);
            return Encoding.UTF8.GetString(b);
        }
    }
}
