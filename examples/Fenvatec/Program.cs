// Shows 010/011's jobs against the stand-ins: conversions, logging, sockets, FTP, the message bus
// (two processes through the relay), the grid and the SECS-II codec. Run under xvfb-run (grid, log window).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using FENVATEC;
using FENVATEC.CONTROL;
using FENVATEC.DATA;
using FENVATEC.NETWORK;
using FENVATEC.SECS;
using FENVATEC.TIB;
using MiniExcelLibs;

/// <summary>
/// Each step runs a job that returns a summary line. A thrown exception marks it failed, and the
/// failure count is the exit code. With "--responder &lt;daemon&gt;" the same exe runs only the bus
/// responder.
/// </summary>
public static class Program
{
    /// <summary>
    /// A scratch folder under the temp directory holds the log file, the FTP root, the downloads
    /// and the grid export.
    /// </summary>
    private static readonly string Dir = Path.Combine(Path.GetTempPath(), "FenvatecDemo");

    public static int Main(string[] args)
    {
        // Exactly two arguments with "--responder" make this process the child started by Bus. It
        // does no other step.
        if (args.Length == 2 && args[0] == "--responder") return Responder(args[1]);
        Directory.CreateDirectory(Dir);
        Step("1 conversions, XML, reflection", Conversions);
        Step("2 XLogger file + log window", Logging);
        Step("3 AsyncSocket echo", Socket);
        Step("4 FTP browse + download", Ftp);
        Step("5 TIB request/reply between two processes", Bus);
        Step("6 GridViewEx bind, colours, Excel export", Grid);
        Step("7 SECS-II parse, print, encode", Secs);
        return failures;
    }

    private static int failures;

    /// <summary>
    /// A failing job is printed with its exception message and counted. The next step still runs.
    /// </summary>
    private static void Step(string name, Func<string> job)
    {
        try { Console.WriteLine($"[passed] {name}: {job()}"); }
        catch (Exception e) { failures++; Console.WriteLine($"[failed] {name}: {e.Message}"); }
    }

    private static string Conversions()
    {
        // The int becomes 4 bytes. The output prints them as hex and converts part of them back to
        // an int, so the byte order can be seen.
        byte[] bytes = 0x0102ABCD.ConvertByte(4);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<Message><Body><LotID>L1</LotID></Body></Message>");
        doc.GetSingleNodeByName("body").CreateChildNode("Qty", "25");
        Dictionary<string, object> values = new Dictionary<string, object> { ["Name"] = "copied" };
        OperatorInfo info = new OperatorInfo();
        // The dictionary key Name matches OperatorInfo.Name. The copy= part of the output shows
        // what PropertiesCopy transferred.
        values.PropertiesCopy(info);
        return $"hex={bytes.ConvertHexString().Trim()} int={bytes.ConvertInt(2, 2)} xml={doc.GetBeautify(0, false).Replace(System.Environment.NewLine, "")} escape={"a<b".XMLEscape()} copy={info.Name}";
    }

    public class OperatorInfo { public string Name { get; set; } }

    private static string Logging()
    {
        using (Form form = new Form())
        {
            RichTextBox box = new RichTextBox { Dock = DockStyle.Fill };
            form.Controls.Add(box);
            form.Show();
            XLogger logger = new XLogger("Demo");
            logger.AddRollingFileAppender(Dir + Path.DirectorySeparatorChar, "%date %level %message%newline");
            // Control is set, so entries also go to the RichTextBox. That is why the form is shown
            // first.
            logger.Control = box;
            logger.Info("demo started");
            logger.Warn("low stock", Color.Orange);
            // The expected file name is built to the hour, for example Demo_ plus yyyyMMddHH plus
            // .log. The file is read only after the appenders are cleared.
            string file = Path.Combine(Dir, "Demo_" + DateTime.Now.ToString("yyyyMMddHH") + ".log");
            logger.ClearAppender();
            return $"file {Path.GetFileName(file)} has {File.ReadAllLines(file).Length} lines; window shows {box.Lines.Count(l => l.Length > 0)} lines";
        }
    }

    private static string Socket()
    {
        int port = FreePort();
        AsyncSocket peer = null;
        string reply = null;
        AsyncSocket server = new AsyncSocket();
        // Each accepted socket is wrapped in its own AsyncSocket that echoes what it receives with
        // an "echo:" prefix. peer is kept so the wait below knows the server side exists.
        server.OnAccept += (s, a) =>
        {
            AsyncSocket p = new AsyncSocket(a.Socket);
            p.OnReceive += (ps, pa) => ps.Send("echo:" + Encoding.ASCII.GetString(pa.Bytes));
            peer = p;
        };
        server.Listen("127.0.0.1", port);
        AsyncSocket client = new AsyncSocket("127.0.0.1", port);
        client.OnReceive += (s, a) => reply = Encoding.ASCII.GetString(a.Bytes);
        client.Connect();
        // The client waits until it is connected and the server has accepted before sending, so
        // the echo handler is in place.
        Wait(() => client.Connected && peer != null);
        client.Send("ping");
        Wait(() => reply != null);
        client.Close();
        server.Close();
        // Success reads "echo:ping". If Wait ran out, the summary says "nothing".
        return $"sent ping, got {reply ?? "nothing"}";
    }

    private static string Ftp()
    {
        // The root holds readme.txt at the top and d.txt two folders down, so the listing, the
        // tree and the download each have something to show.
        string root = Path.Combine(Dir, "ftproot");
        Directory.CreateDirectory(Path.Combine(root, "Sub1", "Deep"));
        File.WriteAllText(Path.Combine(root, "readme.txt"), "top");
        File.WriteAllText(Path.Combine(root, "Sub1", "Deep", "d.txt"), "deep file");
        string python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
        string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dos_ftpd.py");
        // Runs the FTP server script from the app folder. Its arguments are the root, port 0, a
        // user and a password, and its output is redirected.
        using (Process host = Process.Start(new ProcessStartInfo(python, $"-u \"{script}\" \"{root}\" 0 user pw") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
        {
            // Standard error is read asynchronously so its buffer cannot fill and block the
            // server.
            host.BeginErrorReadLine();
            try
            {
                // The port is the second space-separated word of the server's first output line.
                int port = int.Parse(host.StandardOutput.ReadLine().Split(' ')[1]);
                FtpClient client = new FtpClient($"ftp://127.0.0.1:{port}", "user", "pw");
                FtpDirectory home = new FtpDirectory();
                home.GetChilds(client, 1);
                TreeNode tree = home.GetTreeNode();
                string local = Path.Combine(Dir, "download", "d.txt");
                client.Download("/Sub1/Deep/d.txt", local);
                return $"listing {string.Join(" | ", client.GetList("/"))}; tree {Describe(tree)}; downloaded '{File.ReadAllText(local)}'";
            }
            finally { host.Kill(); }
        }
    }

    /// <summary>
    /// Prints a leaf as its text and any other node as Text(child,child,...), recursing through the
    /// tree.
    /// </summary>
    private static string Describe(TreeNode node) =>
        node.Nodes.Count == 0 ? node.Text : $"{node.Text}({string.Join(",", node.Nodes.Cast<TreeNode>().Select(Describe))})";

    /// <summary>
    /// Builds a request addressed to FEN.EQ.REQ with reply subject FEN.HOST, for equipment EQ01,
    /// under the given message name and transaction ID.
    /// </summary>
    private static string Request(string name, string id) =>
        $"<Message><Header><MessageName>{name}</MessageName><TransactionID>{id}</TransactionID><SendSubjectName>FEN.EQ.REQ</SendSubjectName>" +
        "<ReplySubjectName>FEN.HOST</ReplySubjectName></Header><Body><EQUIPMENTID>EQ01</EQUIPMENTID></Body></Message>";

    /// <summary>The second process: answers every request on FEN.EQ.* with the simulator's reply.</summary>
    private static int Responder(string daemon)
    {
        MessageParser simulator = new MessageParser { PathMessageReply = Path.GetTempPath() };
        TibRendezvous bus = new TibRendezvous(new ServerInfo("local", "7500", daemon, "", ""));
        // The wildcard subject FEN.EQ.* covers FEN.EQ.REQ, the subject the parent sends to.
        bus.Listeners.Add(new ListenerData { Name = "EQ", Subject = "FEN.EQ.*" });
        bus.OnReceived += (sender, msg) =>
        {
            Console.WriteLine("responder got " + msg.XmlData.MessageName);
            // Only messages flagged as requests get replies. Each reply the simulator creates is
            // sent back on the bus.
            if (msg.SendRequestFlag) foreach (XmlMessage reply in simulator.CreateSendReplyMessages(msg)) bus.SendMessage(reply);
        };
        bus.Start();
        // The parent waits for this exact line before it sends anything.
        Console.WriteLine("READY");
        // Blocks until the parent writes a line to standard input, then stops the bus.
        Console.ReadLine();
        bus.Stop();
        return 0;
    }

    private static string Bus()
    {
        // The daemon address uses a free loopback port. Both processes are given the same address.
        string daemon = "tcp:127.0.0.1:" + FreePort();
        string exe = Assembly.GetEntryAssembly().Location;
        string mono = Process.GetCurrentProcess().MainModule.FileName;
        // Under Mono the exe is started through the current runtime executable with the assembly
        // path; otherwise the exe starts directly.
        ProcessStartInfo start = Type.GetType("Mono.Runtime") != null
            ? new ProcessStartInfo(mono, $"\"{exe}\" --responder {daemon}") : new ProcessStartInfo(exe, $"--responder {daemon}");
        start.UseShellExecute = false; start.RedirectStandardInput = true; start.RedirectStandardOutput = true;
        using (Process responder = Process.Start(start))
        {
            // The child's first output line has to be READY, or the step fails before anything is
            // sent.
            if (responder.StandardOutput.ReadLine() != "READY") throw new InvalidOperationException("responder did not start");
            TibRendezvous bus = new TibRendezvous();
            bus.ServerInfos.Add(new ServerInfo("local", "7500", daemon, "", ""));
            bus.SendReplyTime = 2;
            string events = "", timeout = "none";
            // A timeout stores the exception's Source, and that ends the second wait.
            bus.OnTimeout += (s, m, ex) => timeout = ex.Source;
            bus.Start();
            try
            {
                XmlMessage answer = null;
                // The callback stores the reply. The first wait ends once it arrives, or after 5
                // s.
                bus.SendMessage(new XmlMessage(Request("AreYouThereRequest", "T-100")) { SendSubject = "FEN.EQ.REQ" }, (s, r) => answer = r);
                Wait(() => answer != null);
                // No one listens on NOBODY.LISTENS, so this request should end in OnTimeout
                // instead of a reply.
                bus.SendMessage(new XmlMessage(Request("LotRequest", "T-101")) { SendSubject = "NOBODY.LISTENS" });
                Wait(() => timeout != "none");
                events = $"reply {answer?.XmlData.MessageName} id {answer?.XmlData.TransactionID}; unanswered request -> {timeout}";
            }
            finally
            {
                bus.Stop();
                // An empty line releases the responder's ReadLine. It then gets up to 3 s to exit.
                responder.StandardInput.WriteLine();
                responder.WaitForExit(3000);
            }
            return events;
        }
    }

    public class Lot : DataTableBase
    {
        /// <summary>
        /// The attribute marks LOT_ID as the row's primary key.
        /// </summary>
        [CustomerAttributes.PrimaryKey(true)] public string LOT_ID { get; set; }
        public int QTY { get; set; }
        public DateTime START_TIME { get; set; }
        public string STATUS { get; set; }
    }

    private static string Grid()
    {
        using (Form form = new Form { Width = 640, Height = 240, Text = "GridViewEx" })
        {
            GridViewEx grid = new GridViewEx { Dock = DockStyle.Fill };
            form.Controls.Add(grid);
            form.Show();
            grid.AutoBinding(new DataTableBase[]
            {
                new Lot { LOT_ID = "L1", QTY = 1200, START_TIME = DateTime.Today.AddHours(8), STATUS = "OK" },
                new Lot { LOT_ID = "L2", QTY = 30, START_TIME = DateTime.Today.AddHours(9), STATUS = "NG" },
            });
            // Rows where STATUS = 'NG' (here L2) get a red background. The check at the end reads
            // these colours back.
            grid.SetRowBackColor("STATUS", "STATUS = 'NG'", Color.Red);
            // LOT_ID and QTY are grouped under a "Lot" header.
            grid.AddColumnGroup(new List<string> { "LOT_ID", "QTY" }, true, "Lot");
            // DoEvents lets the grid finish laying out before the export and the screenshot.
            Application.DoEvents();
            string file = Path.Combine(Dir, "grid.xlsx");
            grid.ExportExcel(file);
            grid.GridControl.ControlCapture(false).Save(Path.Combine(Dir, "grid.png"));
            // The exported file is read back using its first row as headers. The summary picks the
            // "Lot Id" and "Qty" values of the first data row.
            var rows = MiniExcel.Query(file, true).Cast<IDictionary<string, object>>().ToList();
            return $"{grid.Rows.Count} rows, columns {string.Join(",", grid.Columns.Select(c => c.HeaderText))}; xlsx rows {rows.Count}, " +
                   $"first '{rows[0]["Lot Id"]}' qty {rows[0]["Qty"]}; NG row red={grid.TableElement.VisualRows[1].VisualCells.OfType<Telerik.WinControls.UI.GridDataCellElement>().All(c => c.BackColor == Color.Red)}; screenshot {Path.Combine(Dir, "grid.png")}";
        }
    }

    private static string Secs()
    {
        // A raw message is parsed from a hex string. The summary reports its stream, function and
        // item count.
        byte[] raw = "00018103000000000005010241024142A90400010002".ToByteFromHexString();
        SECSMessage message = new SECSMessage(raw);
        // Builds S1F4 with DeviceID 1 and SystemByte 5. Its one list holds an ASCII "EQ01" and an
        // F4 given as the string "1.5".
        SECSMessage built = new SECSMessage(1, 4) { DeviceID = 1, SystemByte = 5 };
        SECSItem list = new SECSItem(ItemFormat.L);
        list.Add(ItemFormat.A, "EQ01");
        list.Add(ItemFormat.F4, "1.5");
        built.Items.Add(list);
        Console.Write(message.ToFullString());
        return $"parsed S{message.Stream}F{message.Function} with {message.Items[0].Count} items; built S1F4 = {built.ToHexString().Trim()}";
    }

    private static int FreePort()
    {
        // Port 0 lets the OS pick an unused loopback port. The port is read and the listener
        // released for the caller.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    private static void Wait(Func<bool> done)
    {
        Stopwatch sw = Stopwatch.StartNew();
        // Waits up to 5 s, pumping UI messages every 20 ms so callbacks on the UI thread can run.
        // It returns silently on timeout, so callers check their own results.
        while (!done() && sw.ElapsedMilliseconds < 5000) { Application.DoEvents(); Thread.Sleep(20); }
    }
}
