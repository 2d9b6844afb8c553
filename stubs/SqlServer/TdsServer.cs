// Stand-in for SQL Server's network side: a TDS 7.4 listener on 127.0.0.1 answering what the
// framework's System.Data.SqlClient sends (PRELOGIN, LOGIN7, SQL batches, RPC sp_executesql with
// parameters, attention) with login acks, result sets, row counts and errors; SqlEngine runs the SQL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public class TdsServer : IDisposable
    {
        readonly TcpListener listener;
        readonly SqlEngine engine;
        readonly List<TcpClient> clients = new List<TcpClient>();
        volatile bool running;

        /// <param name="port">0 takes a free port (see Port)</param>
        /// <param name="dataDir">folder of the database files; null keeps every database in memory</param>
        public TdsServer(string host = "127.0.0.1", int port = 1433, string dataDir = null)
        {
            engine = new SqlEngine(dataDir);
            listener = new TcpListener(IPAddress.Parse(host), port);
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>The Data Source a connection string needs to reach this server.</summary>
        public string DataSource => "127.0.0.1," + Port;

        public TdsServer Start()
        {
            listener.Start();
            running = true;
            new Thread(Accept) { IsBackground = true, Name = "TDS accept" }.Start();
            return this;
        }

        void Accept()
        {
            while (running)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                lock (clients) clients.Add(c);
                new Thread(() => Serve(c)) { IsBackground = true, Name = "TDS session" }.Start();
            }
        }

        public void Dispose()
        {
            running = false;
            listener.Stop();
            lock (clients) foreach (TcpClient c in clients) c.Close();
            lock (engine.Sync) engine.Dispose();
        }

        // ---- one connection ----

        const byte PRELOGIN = 0x12, LOGIN7 = 0x10, SQLBATCH = 0x01, RPC = 0x03, ATTENTION = 0x06, REPLY = 0x04;
        const ushort DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        void Serve(TcpClient client)
        {
            string loginDb = "master", db = "master";
            try
            {
                NetworkStream ns = client.GetStream();
                byte type, status;
                byte[] msg;
                while ((msg = ReadMessage(ns, out type, out status)) != null)
                {
                    // Only the current database is reset here; SQL Server's connection reset also
                    // clears SET options and temporary tables.
                    if ((status & 0x18) != 0) db = loginDb; // RESETCONNECTION: a pooled connection starts over
                    var w = new TokenWriter();
                    switch (type)
                    {
                        case PRELOGIN: PreLogin(w); break;
                        case LOGIN7: loginDb = db = Login(msg, w) ?? db; break;
                        case SQLBATCH:
                            Batch(ref db, Encoding.Unicode.GetString(msg, SkipHeaders(msg), msg.Length - SkipHeaders(msg)), null, w, false);
                            break;
                        case RPC: Rpc(ref db, msg, w); break;
                        // Attention is only answered. Each request is fully run and answered
                        // before the next message is read, so nothing is left to cancel, unlike
                        // SQL Server, which stops the running batch.
                        case ATTENTION: w.Done(0xFD, DONE_ATTN, 0, 0); break;
                        default: w.Error(new TSqlError(50000, "Request type " + type + " is not handled by the stand-in.")); w.Done(0xFD, DONE_ERROR, 0, 0); break;
                    }
                    Send(ns, REPLY, w.ToArray());
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
            finally { client.Close(); lock (clients) clients.Remove(client); }
        }

        static byte[] ReadMessage(Stream s, out byte type, out byte status)
        {
            var body = new MemoryStream();
            type = status = 0;
            do
            {
                byte[] h = ReadExact(s, 8);
                if (h == null) return null;
                type = h[0]; status = h[1];
                int len = (h[2] << 8) | h[3];
                byte[] p = ReadExact(s, len - 8);
                if (p == null) return null;
                body.Write(p, 0, p.Length);
            } while ((status & 0x01) == 0);
            return body.ToArray();
        }

        static byte[] ReadExact(Stream s, int n)
        {
            byte[] b = new byte[n];
            for (int got = 0, r; got < n; got += r)
                if ((r = s.Read(b, got, n - got)) <= 0) return null;
            return b;
        }

        static void Send(Stream s, byte type, byte[] data)
        {
            const int max = 4096 - 8;
            byte id = 1;
            for (int off = 0; off < data.Length || off == 0; off += max)
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                byte[] pkt = new byte[n + 8];
                pkt[0] = type; pkt[1] = (byte)(last ? 1 : 0);
                pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
                pkt[6] = id++;
                Buffer.BlockCopy(data, off, pkt, 8, n);
                s.Write(pkt, 0, pkt.Length);
                if (last) break;
            }
        }

        static void PreLogin(TokenWriter w)
        {
            // options: VERSION, ENCRYPTION = not supported, INSTOPT, THREADID, MARS = off
            byte[][] data = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int off = data.Length * 5 + 1;
            for (int i = 0; i < data.Length; i++)
            {
                w.Byte((byte)i); w.UShortBE(off); w.UShortBE(data[i].Length);
                off += data[i].Length;
            }
            w.Byte(0xFF);
            foreach (byte[] d in data) w.Bytes(d);
        }

        /// <summary>Accepts any user; the database asked for must exist. Returns it, or null after an error.</summary>
        string Login(byte[] m, TokenWriter w)
        {
            // User name and password are never read, so any login is accepted; SQL Server checks
            // them.
            int ib = BitConverter.ToUInt16(m, 68), cch = BitConverter.ToUInt16(m, 70);
            string db = cch > 0 ? Encoding.Unicode.GetString(m, ib, cch * 2) : "master";
            bool known;
            lock (engine.Sync) known = engine.Exists(db);
            if (!known)
            {
                w.Error(new TSqlError(4060, string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", db), 11));
                w.Done(0xFD, DONE_ERROR, 0, 0);
                return null;
            }
            w.LoginAck();
            w.EnvChange(1, db, "master");
            w.EnvChangeBytes(7, Collation);
            // Packet size is always reported as 4096, whatever the client asked for in LOGIN7.
            w.EnvChange(4, "4096", "4096");
            if ((m[27] & 0x10) != 0) { w.Byte(0xAE); w.Byte(0xFF); } // FEATUREEXTACK, no features
            w.Done(0xFD, 0, 0, 0);
            return db;
        }

        static int SkipHeaders(byte[] m) => m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;

        void Rpc(ref string db, byte[] m, TokenWriter w)
        {
            var r = new ParamReader(m, SkipHeaders(m));
            int nameLen = r.UShort();
            // Only sp_executesql, by name or by procedure id 10, is run. Every other procedure,
            // including stored procedures and sp_prepare, gets error 2812.
            string proc = nameLen == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "proc#") : r.Text(nameLen);
            r.UShort(); // option flags
            var values = new List<object>();
            var named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            while (!r.End && m[r.Pos] != 0x80)
            {
                string name = r.Text(r.Byte());
                r.Byte(); // status flags
                object v = r.Value();
                values.Add(v);
                if (name.Length > 0) named[name] = v;
            }
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
            {
                w.Error(new TSqlError(2812, string.Format("Could not find stored procedure '{0}'.", proc)));
                w.Done(0xFE, DONE_ERROR, 0, 0);
                return;
            }
            Batch(ref db, (string)values[0], named, w, true);
        }

        /// <summary>Runs a batch; each statement ends with DONE (DONEINPROC in an RPC), errors with ERROR.</summary>
        void Batch(ref string db, string sql, IDictionary<string, object> parameters, TokenWriter w, bool rpc)
        {
            byte done = rpc ? (byte)0xFF : (byte)0xFD;
            var results = new List<StatementResult>();
            TSqlError error = null;
            lock (engine.Sync)
            {
                // Execute stops at the first failing statement, so later statements of the batch
                // never run. SQL Server carries on after statement-level errors such as a
                // duplicate key.
                try { engine.Execute(ref db, sql, parameters, results.Add); }
                catch (TSqlError e) { error = e; }
                catch (Exception e) { error = new TSqlError(50000, e.Message); }
            }
            foreach (StatementResult res in results)
            {
                try
                {
                    var rows = new TokenWriter();
                    if (res.IsSelect) rows.Result(res);
                    w.Bytes(rows.ToArray());
                }
                catch (Exception e) { error = error ?? new TSqlError(241, "Conversion failed: " + e.Message); break; }
                w.Done(done, (ushort)(DONE_MORE | (res.RowCount.HasValue ? DONE_COUNT : 0)), (ushort)(res.IsSelect ? 0xC1 : 0xC3), res.RowCount ?? 0);
            }
            if (error != null) w.Error(error);
            // The return status is always 0, and no output parameters are sent back.
            if (rpc) { w.Byte(0x79); w.Int(0); }
            w.Done(rpc ? (byte)0xFE : (byte)0xFD, error != null ? DONE_ERROR : (ushort)0, 0, 0);
        }

        // ---- token stream writer ----

        class TokenWriter
        {
            readonly MemoryStream ms = new MemoryStream();
            public byte[] ToArray() => ms.ToArray();
            public void Byte(byte b) => ms.WriteByte(b);
            public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
            public void UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
            public void UShortBE(int v) { Byte((byte)(v >> 8)); Byte((byte)v); }
            public void Int(int v) => Bytes(BitConverter.GetBytes(v));
            public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
            public void UsVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

            /// <summary>A token whose body is preceded by its USHORT length.</summary>
            void Sized(byte token, Action<TokenWriter> body)
            {
                var t = new TokenWriter();
                body(t);
                byte[] b = t.ToArray();
                Byte(token); UShort(b.Length); Bytes(b);
            }

            public void LoginAck() => Sized(0xAD, t =>
            {
                t.Byte(1); t.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                t.BVarChar("Microsoft SQL Server"); t.Bytes(new byte[] { 11, 0, 0, 0 });
            });

            public void EnvChange(byte type, string now, string old) => Sized(0xE3, t => { t.Byte(type); t.BVarChar(now); t.BVarChar(old); });
            public void EnvChangeBytes(byte type, byte[] now) => Sized(0xE3, t => { t.Byte(type); t.Byte((byte)now.Length); t.Bytes(now); t.Byte(0); });

            public void Error(TSqlError e) => Sized(0xAA, t =>
            {
                t.Int(e.Number); t.Byte(1); t.Byte(e.Class);
                // The line number is always 1 and the procedure name is empty.
                t.UsVarChar(e.Message); t.BVarChar("127.0.0.1"); t.BVarChar(""); t.Int(1);
            });

            public void Done(byte token, ushort status, ushort cmd, long count)
            {
                Byte(token); UShort(status); UShort(cmd); Bytes(BitConverter.GetBytes(count));
            }

            public void Result(StatementResult r)
            {
                Byte(0x81); UShort(r.Names.Length);
                for (int i = 0; i < r.Names.Length; i++)
                {
                    // Every column is declared nullable with user type 0, whatever the table
                    // defines.
                    Int(0); UShort(0x0001 | 0x0008); // nullable, updateable unknown
                    switch (r.Types[i])
                    {
                        case ColType.NVarChar: Byte(0xE7); UShort(0xFFFF); Bytes(Collation); break;
                        case ColType.VarBinary: Byte(0xA5); UShort(0xFFFF); break;
                        case ColType.Bit: Byte(0x68); Byte(1); break;
                        case ColType.Int: Byte(0x26); Byte(4); break;
                        case ColType.BigInt: Byte(0x26); Byte(8); break;
                        case ColType.Float: Byte(0x6D); Byte(8); break;
                        case ColType.DateTime2: Byte(0x2A); Byte(7); break;
                    }
                    BVarChar(r.Names[i] ?? "");
                }
                foreach (object[] row in r.Rows)
                {
                    Byte(0xD1);
                    for (int i = 0; i < row.Length; i++) Value(r.Types[i], row[i]);
                }
            }

            void Value(ColType t, object v)
            {
                if (v == null)
                {
                    if (t == ColType.NVarChar || t == ColType.VarBinary) Bytes(BitConverter.GetBytes(ulong.MaxValue));
                    else Byte(0);
                    return;
                }
                var inv = System.Globalization.CultureInfo.InvariantCulture;
                switch (t)
                {
                    case ColType.NVarChar: Plp(Encoding.Unicode.GetBytes(v is byte[] ? Encoding.UTF8.GetString((byte[])v) : Convert.ToString(v, inv))); break;
                    case ColType.VarBinary: Plp(v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, inv))); break;
                    case ColType.Bit: Byte(1); Byte((byte)(Truth(v) ? 1 : 0)); break;
                    case ColType.Int: Byte(4); Int(Convert.ToInt32(v, inv)); break;
                    case ColType.BigInt: Byte(8); Bytes(BitConverter.GetBytes(Convert.ToInt64(v, inv))); break;
                    case ColType.Float: Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v, inv))); break;
                    case ColType.DateTime2:
                        DateTime d = v is string ? DateTime.Parse((string)v, inv) : DateTime.FromOADate(Convert.ToDouble(v, inv));
                        Byte(8);
                        Bytes(BitConverter.GetBytes(d.TimeOfDay.Ticks), 5);
                        Bytes(BitConverter.GetBytes((int)(d.Date.Ticks / TimeSpan.TicksPerDay)), 3);
                        break;
                }
            }

            void Bytes(byte[] b, int n) => ms.Write(b, 0, n);

            static bool Truth(object v) =>
                v is string ? ((string)v == "1" || ((string)v).Equals("true", StringComparison.OrdinalIgnoreCase)) : Convert.ToInt64(v) != 0;

            void Plp(byte[] b)
            {
                Bytes(BitConverter.GetBytes((ulong)b.Length));
                if (b.Length > 0) { Int(b.Length); Bytes(b); }
                Int(0);
            }
        }

        // ---- RPC parameter reader ----

        class ParamReader
        {
            readonly byte[] m;
            public int Pos;
            public ParamReader(byte[] m, int pos) { this.m = m; Pos = pos; }
            public bool End => Pos >= m.Length;
            public byte Byte() => m[Pos++];
            public int UShort() { int v = BitConverter.ToUInt16(m, Pos); Pos += 2; return v; }
            public string Text(int chars) { string s = Encoding.Unicode.GetString(m, Pos, chars * 2); Pos += chars * 2; return s; }
            byte[] Take(int n) { byte[] b = new byte[n]; Buffer.BlockCopy(m, Pos, b, 0, n); Pos += n; return b; }

            /// <summary>TYPE_INFO then the value, as a CLR object (null for NULL).</summary>
            public object Value()
            {
                byte type = Byte();
                switch (type)
                {
                    // Types not listed here, such as decimal or date parameters, throw, where SQL
                    // Server accepts them.
                    case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: // INTN BITN FLTN DATETIMEN GUID
                    {
                        Byte();
                        byte[] b = Take(Byte());
                        if (b.Length == 0) return null;
                        if (type == 0x68) return b[0] != 0;
                        if (type == 0x24) return new Guid(b);
                        if (type == 0x6D) return b.Length == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                        if (type == 0x6F)
                            return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) * 10 / 3.0);
                        return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b, 0) : b.Length == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                    }
                    case 0x2A: // DATETIME2N
                    {
                        Byte();
                        byte[] b = Take(Byte());
                        if (b.Length == 0) return null;
                        long time = 0, days = 0;
                        for (int i = b.Length - 4; i >= 0; i--) time = (time << 8) | b[i];
                        for (int i = b.Length - 1; i >= b.Length - 3; i--) days = (days << 8) | b[i];
                        int scale = m[Pos - b.Length - 2];
                        for (int i = scale; i < 7; i++) time *= 10;
                        return new DateTime(days * TimeSpan.TicksPerDay + time);
                    }
                    case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD: // (N)VARCHAR, (N)CHAR, VARBINARY, BINARY
                    {
                        int max = UShort();
                        bool text = type != 0xA5 && type != 0xAD;
                        if (text) Take(5);
                        byte[] b;
                        if (max == 0xFFFF) b = Plp();
                        else { int n = UShort(); b = n == 0xFFFF ? null : Take(n); }
                        if (b == null || !text) return b;
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.UTF8.GetString(b);
                    }
                    default:
                        throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
                }
            }

            byte[] Plp()
            {
                ulong total = BitConverter.ToUInt64(m, Pos); Pos += 8;
                if (total == ulong.MaxValue) return null;
                var b = new MemoryStream();
                for (int n; (n = BitConverter.ToInt32(m, Pos)) > 0; ) { Pos += 4; b.Write(Take(n), 0, n); }
                Pos += 4;
                return b.ToArray();
            }
        }
    }
}
