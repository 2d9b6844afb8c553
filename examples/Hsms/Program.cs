// HSMS example: an equipment (passive) and a host (active) HsmsDriver on 127.0.0.1 run the
// driver's jobs and print what they see. Exit code 0 only when every expected event arrived.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SELTEVIA.Hsms;
using SELTEVIA.Hsms.Events;
using SELTEVIA.Hsms.SECSII;
using SELTEVIA.Hsms.Utils;

/// <summary>
/// Runs an HSMS demo in one process. It writes a SECS-II message catalogue and an equipment
/// configuration to a fresh folder, loads them, and saves and reloads the catalogue. It then starts
/// a passive equipment driver and an active host driver on one loopback port. Handlers on both
/// drivers push received messages, errors and reply timeouts into concurrent queues, and the host's
/// handler also answers S6F11. Main sends messages step by step, polls the queues through WaitFor
/// and records each outcome with Check; after shutdown it parses the host's SECS-II log.
/// </summary>
static class Program
{
    /// <summary>
    /// S1F1 carries AutoReply with ReplyMessage S1F2. The equipment's Received handler only
    /// enqueues, so step 3 relies on this entry for the equipment to answer. MDLN is A with Count
    /// 6, which the check at load time expects to see padded.
    /// </summary>
    const string Catalogue =
@"<MessageDefinition Project=""HsmsDemo"" Version=""1"">
  <Message Name=""S1F1"" Stream=""1"" Function=""1"" WaitBit=""true"" AutoReply=""true"" ReplyMessage=""S1F2"" />
  <Message Name=""S1F2"" Stream=""1"" Function=""2"">
    <Item Format=""L"" Count=""2"">
      <Item Name=""MDLN"" Format=""A"" Count=""6"">SIM</Item>
      <Item Name=""SOFTREV"" Format=""A"" Count=""6"">v{1.0}</Item>
    </Item>
  </Message>
  <Message Name=""S1F13"" Stream=""1"" Function=""13"" WaitBit=""true"" />
  <Message Name=""S6F11"" Stream=""6"" Function=""11"" WaitBit=""true"">
    <Item Format=""L"" Count=""3"">
      <Item Name=""DATAID"" Format=""U4"" Count=""1"">0</Item>
      <Item Name=""CEID"" Format=""U4"" Count=""1"">0</Item>
      <Item Name=""RPT"" Format=""L"" Count=""0"" />
    </Item>
  </Message>
  <Message Name=""S6F12"" Stream=""6"" Function=""12"">
    <Item Name=""ACKC6"" Format=""B"" Count=""1"">0</Item>
  </Message>
</MessageDefinition>";

    /// <summary>
    /// Counted only by Check. Main turns it into the exit code.
    /// </summary>
    static int failures;

    static void Check(bool ok, string what)
    {
        Console.WriteLine("  [{0}] {1}", ok ? "ok" : "FAILED", what);
        if (!ok) failures++;
    }

    /// <summary>
    /// Polls every 20 ms until the condition holds or the deadline passes. It then evaluates the
    /// condition once more, so a result reached right at the deadline still counts. Callers assign
    /// variables inside the condition, and this final call leaves them set from the last
    /// evaluation.
    /// </summary>
    static bool WaitFor(Func<bool> condition, int ms = 10000)
    {
        var until = DateTime.Now.AddMilliseconds(ms);
        while (!condition() && DateTime.Now < until) Thread.Sleep(20);
        return condition();
    }

    /// <summary>
    /// Binding port 0 lets the OS choose a free loopback port. The listener is stopped at once so
    /// the equipment driver can listen on that port.
    /// </summary>
    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static int Main()
    {
        string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HsmsDemo");
        // Starting from an empty folder keeps log files from earlier runs out of the Secs2.log_*
        // search in step 7.
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Directory.CreateDirectory(dir);
        string messageFile = Path.Combine(dir, "messages.xml");
        File.WriteAllText(messageFile, Catalogue);
        // Both drivers use this port: the equipment listens on it and the host connects to it.
        int port = FreePort();

        Console.WriteLine("1. Catalogue and configuration");
        var definition = SecsMessageDefinition.Load(messageFile);
        foreach (var m in definition.MessageCollection) Console.WriteLine("  {0}", m);
        // Items[0] is the outer list, and the indexer picks its child item by name.
        var mdln = definition.MessageCollection["S1F2"].Items[0]["MDLN"];
        // With Count 6 the value "SIM" is expected back as "SIM" followed by three spaces.
        Check(mdln.Count == 6 && (string)mdln.Value == "SIM   ", string.Format("S1F2 MDLN loads as A[{0}] '{1}'", mdln.Count, mdln.Value));

        // A catalogue entry built in code with Add, saved and loaded again.
        var s2f41 = new SecsMessage { Name = "S2F41", Stream = 2, Function = 41, WaitBit = true };
        // Add returns the item it added, so the returned list becomes the parent of the next
        // items. The body becomes L[2] holding RCMD A[5] and PARAMS, an L[1] that holds PPID A[4].
        var body = s2f41.Items.Add(new SecsItem("", ItemFormatCode.L, 2));
        body.Add("RCMD", ItemFormatCode.A, 5, "START");
        var pars = body.Add(new SecsItem("PARAMS", ItemFormatCode.L, 1));
        pars.Add("PPID", ItemFormatCode.A, 4, "P001");
        definition.MessageCollection.Add(s2f41);
        string savedFile = Path.Combine(dir, "messages-saved.xml");
        SecsMessageDefinition.Save(definition, savedFile);
        var reloaded = SecsMessageDefinition.Load(savedFile);
        // The catalogue defines five messages, so six are expected after S2F41 is added. The
        // reloaded entry must render the same SML text as the one built in code.
        Check(reloaded.MessageCollection.Count == 6 && reloaded.MessageCollection["S2F41"].SML == s2f41.SML,
            "saved and reloaded catalogue, S2F41:\n" + s2f41.SML);

        string equipmentConfig = Path.Combine(dir, "equipment.xml");
        // {1} fills all three log paths with the equipment subfolder.
        File.WriteAllText(equipmentConfig, string.Format(
@"<Configuration>
  <CommParameters><Name>EQP</Name><DeviceID>1</DeviceID><IsHost>false</IsHost><ConnectMode>Passive</ConnectMode>
    <PortNo>{0}</PortNo><T3>1500</T3><T6>2000</T6><T7>5000</T7><LinkTestInterval>500</LinkTestInterval>
    <UseSyncronizedEvent>false</UseSyncronizedEvent></CommParameters>
  <Secs2LogParameters><Name>eqp</Name><Path>{1}</Path></Secs2LogParameters>
  <HsmsLogParameters><Name>eqp</Name><Path>{1}</Path></HsmsLogParameters>
  <DebugLogParameters><Name>eqp</Name><Path>{1}</Path><Enabled>false</Enabled></DebugLogParameters>
</Configuration>", port, Path.Combine(dir, "equipment")));
        var eqpConfig = Configuration.Load(equipmentConfig);
        Check(eqpConfig.CommParameters.PortNo == port && eqpConfig.CommParameters.T3 == 1500,
            string.Format("equipment configuration loaded: {0} port {1}, T3 {2} ms", eqpConfig.CommParameters.ConnectMode, port, eqpConfig.CommParameters.T3));

        var hostConfig = new Configuration();
        hostConfig.CommParameters.Name = "HOST";
        hostConfig.CommParameters.IsHost = true;
        hostConfig.CommParameters.ConnectMode = ConnectMode.Active;
        hostConfig.CommParameters.RemoteAddress = "127.0.0.1";
        hostConfig.CommParameters.PortNo = port;
        hostConfig.CommParameters.T3 = 1500;
        hostConfig.CommParameters.T5 = 1000;
        hostConfig.CommParameters.LinkTestInterval = 500;
        hostConfig.CommParameters.UseSyncronizedEvent = false;
        // All three log parameter sets share one name and the host subfolder. Step 7 looks for
        // Secs2.log_* in that subfolder.
        foreach (var p in new[] { hostConfig.Secs2LogParameters, hostConfig.HsmsLogParameters, hostConfig.DebugLogParameters })
        {
            p.Name = "host";
            p.Path = Path.Combine(dir, "host");
        }
        hostConfig.DebugLogParameters.Enabled = false;

        var equipment = new HsmsDriver();
        var host = new HsmsDriver();
        // The equipment is initialized from the configuration file path, and the host from the
        // Configuration object.
        equipment.Initialize(messageFile, equipmentConfig);
        host.Initialize(messageFile, hostConfig);

        // The driver event handlers fill these queues. Main reads them only through FirstOrDefault
        // and Any calls inside WaitFor.
        var hostReceived = new System.Collections.Concurrent.ConcurrentQueue<SecsMessage>();
        var eqpReceived = new System.Collections.Concurrent.ConcurrentQueue<SecsMessage>();
        var hostErrors = new System.Collections.Concurrent.ConcurrentQueue<SecsMessage>();
        var eqpErrors = new System.Collections.Concurrent.ConcurrentQueue<SecsMessage>();
        var hostTimeouts = new System.Collections.Concurrent.ConcurrentQueue<SecsMessage>();
        var eqpTimeouts = new System.Collections.Concurrent.ConcurrentQueue<SecsMessage>();
        int linktests = 0;

        equipment.ConnectionStateChanged += (s, e) => Console.WriteLine("  equipment state: {0}", e.State);
        host.ConnectionStateChanged += (s, e) => Console.WriteLine("  host state: {0}", e.State);
        host.Received += (s, e) =>
        {
            var m = e.ReceivedMessage;
            hostReceived.Enqueue(m);
            // The host answers S6F11 except for CEID 999, which it leaves unanswered.
            if (m.Stream == 6 && m.Function == 11 && (uint)m.Items[0]["CEID"].Value != 999)
            {
                // The reply is built from the event argument so it answers that primary. Clear
                // drops the catalogue body before the single ACKC6 byte 0 is added.
                var reply = host.MakeSecsMessage("S6F12", e);
                reply.Clear();
                reply.Items.Add(new SecsItem("ACKC6", ItemFormatCode.B, 1, new byte[] { 0 }));
                host.Send(reply);
            }
        };
        equipment.Received += (s, e) => eqpReceived.Enqueue(e.ReceivedMessage);
        host.ErrorReceived += (s, e) => hostErrors.Enqueue(e.Message);
        equipment.ErrorReceived += (s, e) => eqpErrors.Enqueue(e.Message);
        host.ReplyTimeout += (s, e) => hostTimeouts.Enqueue(e.PrimaryMessage);
        equipment.ReplyTimeout += (s, e) => eqpTimeouts.Enqueue(e.PrimaryMessage);
        // Counts host log lines that contain "(LinktestRsp)". Interlocked is used because the
        // logger raises this event outside Main's loop.
        host.Logger.Log += (s, e) => { if (e.Text.Contains("(LinktestRsp)")) Interlocked.Increment(ref linktests); };

        Console.WriteLine("2. Connect, select, link test");
        equipment.Start();
        host.Start(hostConfig);
        Check(WaitFor(() => equipment.IsSelected && host.IsSelected), "both drivers selected");
        // The link test interval is 500 ms, so two answered link tests fit within WaitFor's 10 s
        // default.
        Check(WaitFor(() => linktests >= 2), string.Format("link tests answered: {0}", linktests));

        Console.WriteLine("3. Primary with W, reply matched by system bytes");
        var s1f1 = host.MakeSecsMessage("S1F1");
        // The check below expects this tag back on the S1F2 reply.
        s1f1.MessageTag = "q1";
        host.Send(s1f1);
        SecsMessage s1f2 = null;
        Check(WaitFor(() => (s1f2 = hostReceived.FirstOrDefault(m => m.Function == 2 && m.Stream == 1)) != null), "host received S1F2");
        if (s1f2 != null)
        {
            Console.WriteLine("  {0} SystemBytes {1}\n  {2}", s1f2, s1f2.SystemBytes, s1f2.SML.Replace("\n", "\n  "));
            Check("q1".Equals(s1f2.MessageTag), string.Format("reply carries the primary's tag: {0}", s1f2.MessageTag));
        }

        Console.WriteLine("4/6. SimpleSecsMessage S6F11 from the equipment, host replies S6F12");
        // The body written here is L[3] holding U4 7, U4 100 and an empty L. This follows the
        // catalogue's DATAID, CEID and RPT layout.
        var report = new SimpleSecsMessage(6, 11, true, 1);
        report.AddList(3);
        report.AddU4(7);
        report.AddU4(100);
        report.AddList(0);
        equipment.Send(report);
        SecsMessage s6f11 = null, s6f12 = null;
        Check(WaitFor(() => (s6f11 = hostReceived.FirstOrDefault(m => m.Stream == 6)) != null), "host received S6F11");
        if (s6f11 != null)
        {
            // Reads proceed in order. GetList consumes the list header, then the two GetU4 calls
            // return DATAID and CEID in that order.
            SimpleSecsMessage read = s6f11;
            read.GetList();
            uint dataid = read.GetU4(), ceid = read.GetU4();
            Console.WriteLine("  {0}\n  {1}", s6f11, s6f11.SML.Replace("\n", "\n  "));
            Check(dataid == 7 && ceid == 100, string.Format("read back with SimpleSecsMessage: DATAID {0}, CEID {1}", dataid, ceid));
        }
        // This S6F12 comes from the host's Received handler, not from code in Main.
        Check(WaitFor(() => (s6f12 = eqpReceived.FirstOrDefault(m => m.Stream == 6 && m.Function == 12)) != null), "equipment received S6F12 " + (s6f12 == null ? "" : s6f12.SML));

        Console.WriteLine("4. Unregistered messages");
        // Stream 99 is not in the catalogue. The check expects the equipment to answer with S9F3,
        // which SEMI E5 defines as unrecognized stream, and the host to raise ErrorReceived.
        host.Send(new SecsMessage { Stream = 99, Function = 1, WaitBit = true });
        SecsMessage s9f3 = null;
        Check(WaitFor(() => (s9f3 = hostErrors.FirstOrDefault(m => m.Function == 3)) != null),
            "equipment answered S99F1 with S9F3; host ErrorReceived " + s9f3);
        equipment.Send(new SecsMessage { Stream = 99, Function = 3, WaitBit = false });
        SecsMessage unknown = null;
        // The filter matches stream 99 only, so the S9F3 already queued does not satisfy it.
        Check(WaitFor(() => (unknown = hostErrors.FirstOrDefault(m => m.Stream == 99)) != null),
            "host got unregistered S99F3: ErrorReceived " + (unknown == null ? "" : unknown + " " + unknown.ErrorDescription));

        Console.WriteLine("5. T3 reply timeout");
        // S1F13 has W set, but the catalogue gives it no automatic reply and the equipment's
        // handler sends none. The host's T3 of 1500 ms should therefore raise ReplyTimeout.
        host.Send(host.MakeSecsMessage("S1F13"));
        SecsMessage t3 = null;
        Check(WaitFor(() => (t3 = hostTimeouts.FirstOrDefault()) != null), "host ReplyTimeout for unanswered " + t3);
        // The host's handler skips CEID 999. This leads to an equipment ReplyTimeout and an S9F9,
        // the SEMI E5 transaction timer timeout, which the host reports through ErrorReceived.
        var unanswered = new SimpleSecsMessage(6, 11, true, 1);
        unanswered.AddList(3);
        unanswered.AddU4(8);
        unanswered.AddU4(999);
        unanswered.AddList(0);
        equipment.Send(unanswered);
        SecsMessage s9f9 = null;
        Check(WaitFor(() => eqpTimeouts.Any()), "equipment ReplyTimeout for S6F11 CEID 999");
        Check(WaitFor(() => (s9f9 = hostErrors.FirstOrDefault(m => m.Function == 9)) != null), "equipment sent S9F9; host ErrorReceived " + s9f9);

        Console.WriteLine("2. Stop sends Separate.req");
        host.Stop();
        Check(WaitFor(() => !equipment.IsSelected && !host.IsSelected), "equipment left the selected state after the host's Separate.req");
        equipment.Terminate();
        host.Terminate();
        Thread.Sleep(500);

        Console.WriteLine("7. Logs read back");
        string hostLog = Directory.GetFiles(Path.Combine(dir, "host"), "Secs2.log_*").FirstOrDefault();
        Check(hostLog != null, "host SECS-II log: " + hostLog);
        if (hostLog != null)
        {
            var logged = LogParseUtil.ReadSecsLogFile(hostLog);
            foreach (var m in logged)
            {
                Console.WriteLine("  {0} SystemBytes {1}", m, m.SystemBytes);
            }
            Check(logged.Any(m => m.Stream == 6 && m.Function == 11) && logged.Any(m => m.Stream == 1 && m.Function == 2), string.Format("{0} messages parsed", logged.Count));
            // MakeMessage returns groups that are flattened here. Messages without body items,
            // such as the header-only S1F1 and S1F13, are dropped before printing.
            var rebuilt = LogParseUtil.MakeMessage(0, logged).SelectMany(g => g).Where(m => m.Items.Count > 0).ToList();
            foreach (var m in rebuilt) Console.WriteLine("  rebuilt {0}\n  {1}", m, m.SML.Replace("\n", "\n  "));
            Check(rebuilt.Any(m => m.Stream == 1 && m.Function == 2) && rebuilt.Any(m => m.Stream == 6 && m.Function == 11),
                "S1F2 and S6F11 rebuilt from the log bodies");
        }

        Console.WriteLine(failures == 0 ? "All jobs done." : failures + " check(s) failed.");
        // Returns 0 when no Check failed and 1 otherwise.
        return failures == 0 ? 0 : 1;
    }
}
