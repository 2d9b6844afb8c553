// Stand-in for SQL Server's query processor: takes the T-SQL the client sends, turns the forms
// SQLite lacks into SQLite's (bracketed names, dbo., WITH(NOLOCK), GETDATE(), DELETE without FROM,
// (MAX), CLUSTERED, an AFTER trigger joined on "inserted"), handles USE / CREATE DATABASE / SET
// itself and runs the rest on one SQLite database per SQL Server database.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>A SQL Server error: number, severity class and message as the client shows them.</summary>
    public class TSqlError : Exception
    {
        public TSqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
        public int Number { get; }
        public byte Class { get; }
    }

    public enum ColType { NVarChar, VarBinary, Bit, Int, BigInt, Float, DateTime2 }

    /// <summary>What one statement gives back: a result set (Names != null) and/or a row count.</summary>
    public class StatementResult
    {
        public string[] Names;
        public ColType[] Types;
        public List<object[]> Rows = new List<object[]>();
        public long? RowCount;
        public bool IsSelect => Names != null;
    }

    public class SqlEngine : IDisposable
    {
        readonly string dataDir;
        readonly Dictionary<string, IntPtr> dbs = new Dictionary<string, IntPtr>(StringComparer.OrdinalIgnoreCase);
        public readonly object Sync = new object();

        /// <param name="dataDir">folder of the database files (name.sqlite); null keeps them in memory</param>
        public SqlEngine(string dataDir)
        {
            this.dataDir = dataDir;
            // Only master exists at start, and it is always in memory whatever dataDir is. SQL
            // Server also has tempdb, model and msdb, and keeps master on disk.
            dbs["master"] = Sqlite.Open(":memory:");
            if (dataDir == null) return;
            Directory.CreateDirectory(dataDir);
            foreach (string f in Directory.GetFiles(dataDir, "*.sqlite"))
                dbs[Path.GetFileNameWithoutExtension(f)] = Sqlite.Open(f);
        }

        public bool Exists(string db) => dbs.ContainsKey(db);

        void CreateDatabase(string name)
        {
            if (Exists(name))
                throw new TSqlError(1801, string.Format("Database '{0}' already exists. Choose a different database name.", name));
            dbs[name] = Sqlite.Open(dataDir == null ? ":memory:" : Path.Combine(dataDir, name + ".sqlite"));
        }

        /// <summary>
        /// Runs a batch in database <paramref name="db"/> (USE changes it), handing each statement's
        /// result to <paramref name="onResult"/>. Throws TSqlError at the first failing statement.
        /// </summary>
        public void Execute(ref string db, string batch, IDictionary<string, object> parameters, Action<StatementResult> onResult)
        {
            List<string> lits;
            string code = Protect(batch, out lits);
            IEnumerable<string> stmts = Regex.IsMatch(code, @"^\s*CREATE\s+TRIGGER\b", RegexOptions.IgnoreCase)
                ? TranslateTrigger(code, lits) : code.Split(';');
            foreach (string raw in stmts)
            {
                string s = raw.Trim();
                if (s.Length == 0) continue;
                Match m;
                if ((m = Regex.Match(s, @"^USE\s+(\S+)$", RegexOptions.IgnoreCase)).Success)
                {
                    string name = Name(m.Groups[1].Value, lits);
                    if (!Exists(name))
                        throw new TSqlError(911, string.Format("Database '{0}' does not exist. Make sure that the name is entered correctly.", name));
                    db = name;
                }
                else if ((m = Regex.Match(s, @"^CREATE\s+DATABASE\s+(\S+)$", RegexOptions.IgnoreCase)).Success)
                    CreateDatabase(Name(m.Groups[1].Value, lits));
                else if (!Regex.IsMatch(s, @"^SET\s", RegexOptions.IgnoreCase))
                    Run(dbs[db], Restore(Translate(s), lits), parameters, onResult);
            }
        }

        const char Mark = '\u0001';

        /// <summary>Replaces literals and bracketed names by markers (names become "quoted"), drops comments and dbo.</summary>
        static string Protect(string sql, out List<string> lits)
        {
            var list = new List<string>();
            string code = Regex.Replace(sql, @"(?<dbo>(?:\[dbo\]|\bdbo\b)\s*\.\s*)|(?<c>--[^\n]*|/\*.*?\*/)|(?<![\w])N?'(?:[^']|'')*'|\[(?:[^\]]|\]\])*\]|""(?:[^""]|"""")*""",
                m =>
                {
                    if (m.Groups["dbo"].Success) return "";
                    if (m.Groups["c"].Success) return " ";
                    string v = m.Value;
                    if (v[0] == 'N' || v[0] == 'n') v = v.Substring(1);
                    if (v[0] == '[') v = "\"" + v.Substring(1, v.Length - 2).Replace("]]", "]").Replace("\"", "\"\"") + "\"";
                    list.Add(v);
                    return Mark + (list.Count - 1).ToString() + Mark;
                }, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            lits = list;
            return code;
        }

        static string Restore(string code, List<string> lits) =>
            Regex.Replace(code, Mark + @"(\d+)" + Mark, m => lits[int.Parse(m.Groups[1].Value)]);

        /// <summary>A database/object name as written (marker of a quoted name, or bare).</summary>
        static string Name(string token, List<string> lits)
        {
            string v = Restore(token, lits);
            return v.StartsWith("\"") ? v.Substring(1, v.Length - 2).Replace("\"\"", "\"") : v;
        }

        static string Translate(string s)
        {
            s = Regex.Replace(s, @"\bWITH\s*\(\s*NOLOCK\s*\)", " ", RegexOptions.IgnoreCase);
            // GETDATE() becomes local time as text with milliseconds, where SQL Server returns a
            // datetime value.
            s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f','now','localtime')", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"^DELETE\s+(?!FROM\b)", "DELETE FROM ", RegexOptions.IgnoreCase);
            // With (MAX) removed and SQLite ignoring declared lengths, an NVARCHAR(10) column
            // takes longer text here, where SQL Server rejects it as truncation.
            s = Regex.Replace(s, @"\(\s*MAX\s*\)", "", RegexOptions.IgnoreCase);
            return Regex.Replace(s, @"\b(NON)?CLUSTERED\b", "", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// CREATE TRIGGER n ON t AFTER INSERT, UPDATE AS BEGIN [SET NOCOUNT ON;] UPDATE t SET ...
        /// FROM t a INNER JOIN inserted i ON a.k=i.k END  ->  one SQLite trigger per event.
        /// </summary>
        static IEnumerable<string> TranslateTrigger(string code, List<string> lits)
        {
            Match m = Regex.Match(code, @"^\s*CREATE\s+TRIGGER\s+(?<name>\S+)\s+ON\s+(?<table>\S+)\s+AFTER\s+(?<events>[\w\s,]+?)\s+AS\s+BEGIN\s+(SET\s+NOCOUNT\s+ON\s*;\s*)?" +
                @"UPDATE\s+(?<target>\S+)\s+SET\s+(?<set>.+?)\s+FROM\s+\S+\s+(?<a>\w+)\s+(INNER\s+)?JOIN\s+inserted\s+(?<i>\w+)\s+ON\s+(?<on>.+?)\s*;?\s*END\s*;?\s*$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) throw new TSqlError(102, "Incorrect syntax near 'TRIGGER' (the stand-in takes AFTER triggers that update their table joined on inserted).", 15);
            Func<string, string> cols = t => Regex.Replace(Regex.Replace(t, @"\b" + m.Groups["a"].Value + @"\.", ""), @"\b" + m.Groups["i"].Value + @"\.", "NEW.");
            foreach (string ev in m.Groups["events"].Value.Split(','))
                yield return string.Format("CREATE TRIGGER \"{0}_{1}\" AFTER {1} ON {2} FOR EACH ROW BEGIN UPDATE {3} SET {4} WHERE {5}; END",
                    Name(m.Groups["name"].Value, lits).Replace("\"", "\"\""), ev.Trim().ToUpperInvariant(), m.Groups["table"].Value,
                    m.Groups["target"].Value, cols(m.Groups["set"].Value), cols(m.Groups["on"].Value));
        }

        void Run(IntPtr db, string sql, IDictionary<string, object> parameters, Action<StatementResult> onResult)
        {
            while (sql.Trim().Length > 0)
            {
                bool dml = Regex.IsMatch(sql, @"^\s*(INSERT|UPDATE|DELETE)\b", RegexOptions.IgnoreCase);
                IntPtr stmt;
                try { stmt = Sqlite.Prepare(db, sql, out sql); }
                catch (InvalidOperationException e) { throw Map(e.Message); }
                if (stmt == IntPtr.Zero) break;
                try { onResult(Step(db, stmt, parameters, dml)); }
                finally { Sqlite.sqlite3_finalize(stmt); }
            }
        }

        static StatementResult Step(IntPtr db, IntPtr stmt, IDictionary<string, object> parameters, bool dml)
        {
            for (int i = 1; i <= Sqlite.sqlite3_bind_parameter_count(stmt); i++)
            {
                string name = Sqlite.ParamName(stmt, i);
                object v;
                if (parameters == null || !parameters.TryGetValue(name, out v))
                    throw new TSqlError(137, string.Format("Must declare the scalar variable \"{0}\".", name), 15);
                Bind(stmt, i, v);
            }
            var r = new StatementResult();
            int n = Sqlite.sqlite3_column_count(stmt);
            if (n > 0)
            {
                r.Names = Enumerable.Range(0, n).Select(i => Sqlite.ColumnName(stmt, i)).ToArray();
                r.Types = Enumerable.Range(0, n).Select(i => TypeOf(Sqlite.DeclType(stmt, i))).ToArray();
            }
            int rc;
            while ((rc = Sqlite.sqlite3_step(stmt)) == Sqlite.ROW)
                if (n > 0) r.Rows.Add(Enumerable.Range(0, n).Select(i => Sqlite.Value(stmt, i)).ToArray());
            if (rc != Sqlite.DONE) throw Map(Sqlite.Error(db));
            if (n > 0)
            {
                for (int i = 0; i < n; i++)
                    if (Sqlite.DeclType(stmt, i) == null)
                        r.Types[i] = TypeOf(r.Rows.Select(row => row[i]).FirstOrDefault(v => v != null));
                r.RowCount = r.Rows.Count;
            }
            else if (dml)
                r.RowCount = Sqlite.sqlite3_changes(db);
            return r;
        }

        static void Bind(IntPtr stmt, int i, object v)
        {
            if (v == null || v is DBNull) Sqlite.sqlite3_bind_null(stmt, i);
            else if (v is byte[]) Sqlite.BindBlob(stmt, i, (byte[])v);
            else if (v is string) Sqlite.BindText(stmt, i, (string)v);
            else if (v is bool) Sqlite.sqlite3_bind_int64(stmt, i, (bool)v ? 1 : 0);
            else if (v is DateTime) Sqlite.BindText(stmt, i, ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture));
            else if (v is double || v is float || v is decimal) Sqlite.sqlite3_bind_double(stmt, i, Convert.ToDouble(v, CultureInfo.InvariantCulture));
            else if (v is IConvertible) Sqlite.sqlite3_bind_int64(stmt, i, Convert.ToInt64(v, CultureInfo.InvariantCulture));
            else Sqlite.BindText(stmt, i, v.ToString());
        }

        static ColType TypeOf(string decl)
        {
            string d = (decl ?? "").ToUpperInvariant();
            if (d.Contains("CHAR") || d.Contains("TEXT") || d.Length == 0) return ColType.NVarChar;
            if (d.Contains("BINARY") || d.Contains("IMAGE") || d.Contains("BLOB")) return ColType.VarBinary;
            if (d.Contains("BIT")) return ColType.Bit;
            if (d.Contains("BIGINT")) return ColType.BigInt;
            if (d.Contains("INT")) return ColType.Int;
            if (d.Contains("DATE") || d.Contains("TIME")) return ColType.DateTime2;
            return ColType.Float;
        }

        static ColType TypeOf(object v) =>
            v is long ? ColType.BigInt : v is double ? ColType.Float : v is byte[] ? ColType.VarBinary : ColType.NVarChar;

        /// <summary>SQLite's message as the SQL Server error a client would see for the same fault.</summary>
        static TSqlError Map(string msg)
        {
            Match m;
            if ((m = Regex.Match(msg, @"^no such table: (?:\w+\.)?(.+)$")).Success)
                return new TSqlError(208, string.Format("Invalid object name '{0}'.", m.Groups[1].Value));
            if ((m = Regex.Match(msg, @"^(?:table \S+ has )?no (?:such )?column(?: named)?:? (.+)$")).Success)
                return new TSqlError(207, string.Format("Invalid column name '{0}'.", m.Groups[1].Value));
            // Every UNIQUE failure is reported as error 2627 on a constraint named PK_ plus the
            // table. SQL Server names the real constraint and gives 2601 for a unique index.
            if ((m = Regex.Match(msg, @"^UNIQUE constraint failed: (\w+)\.(.+)$")).Success)
                return new TSqlError(2627, string.Format("Violation of PRIMARY KEY constraint 'PK_{0}'. Cannot insert duplicate key in object 'dbo.{0}'.", m.Groups[1].Value), 14);
            if ((m = Regex.Match(msg, @"^NOT NULL constraint failed: (\w+)\.(\w+)$")).Success)
                return new TSqlError(515, string.Format("Cannot insert the value NULL into column '{1}', table '{0}'; column does not allow nulls. INSERT fails.", m.Groups[1].Value, m.Groups[2].Value));
            if ((m = Regex.Match(msg, @"^table (\S+) already exists$")).Success)
                return new TSqlError(2714, string.Format("There is already an object named '{0}' in the database.", m.Groups[1].Value));
            // Other SQLite messages come back unchanged as error 102, class 15, not as the error
            // SQL Server would raise.
            return new TSqlError(102, msg, 15);
        }

        public void Dispose()
        {
            foreach (IntPtr db in dbs.Values) Sqlite.sqlite3_close_v2(db);
            dbs.Clear();
        }
    }
}
