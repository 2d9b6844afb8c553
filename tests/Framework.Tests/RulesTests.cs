/*
 * Drives GEMService over a FakeSecsDriver that records every sent message. Helpers render each
 * message as text such as "S2F37 [True [100]]" for comparison. Next delivers one host reply and
 * returns the next message the service sent, so each assert checks one step of the set-up
 * sequence. Data tests read parsed trace and event reports from DataReceivedEvent. The workflow
 * test runs the whole app against a shared fixture and checks which workflows the logged messages
 * say were run or missing.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using BRILELIN.Framework;
using BRILELIN.Framework.Service.GEM;
using EquipmentApp;
using SELTEVIA.Hsms.SECSII;
using Xunit;

namespace Framework.Tests
{
    /// <summary>GEM rules over a recorded SECS driver: the set-up sequence, event and trace reports.</summary>
    public class GemRulesTests
    {
        /// <summary>
        /// The list's count is the number of child items, so L() is an empty list.
        /// </summary>
        static SecsItem L(params SecsItem[] items)
        {
            var l = new SecsItem(ItemFormatCode.L, items.Length);
            foreach (var i in items) l.Items.Add(i);
            return l;
        }

        static SecsItem B(byte v) => new SecsItem(ItemFormatCode.B, 1, new byte[] { v });
        static SecsItem U4(uint v) => new SecsItem(ItemFormatCode.U4, 1, v);
        static SecsItem I4(int v) => new SecsItem(ItemFormatCode.I4, 1, v);
        /// <summary>
        /// An ASCII item's count is the string length, so "1001" gives 4.
        /// </summary>
        static SecsItem A(string v) => new SecsItem(ItemFormatCode.A, v.Length, v);

        static SecsMessage M(int s, int f, params SecsItem[] items)
        {
            var m = new SecsMessage { Stream = s, Function = f };
            foreach (var i in items) m.Items.Add(i);
            return m;
        }

        /// <summary>"S2F37 [True [100]]": lists in brackets, values as text.</summary>
        static string Text(SecsMessage m) =>
            string.Format("S{0}F{1} {2}", m.Stream, m.Function, string.Join(" ", m.Items.Cast<SecsItem>().Select(Text))).TrimEnd();

        /// <summary>
        /// Lists render in brackets with their children. Any other item renders its Value as text.
        /// </summary>
        static string Text(SecsItem i) =>
            i.FormatCode == ItemFormatCode.L ? "[" + string.Join(" ", i.Items.Cast<SecsItem>().Select(Text)) + "]" : i.Value.ToString();

        /// <summary>Delivers a reply (if any) and returns what the GEM layer sent next, or null within the wait.</summary>
        static string Next(FakeSecsDriver drv, SecsMessage reply = null, int ms = 3000)
        {
            // The count is taken before delivering, so the message read at that index is the one
            // sent in response, not an earlier one.
            int before = drv.Sent.Count;
            if (reply != null) drv.Deliver(reply);
            // Gives null when nothing new is sent within ms. The stall checks depend on this.
            return DemoFixture.WaitFor(() => drv.Sent.Count > before, ms) ? Text(drv.Sent.ElementAt(before)) : null;
        }

        [Fact]
        public void GemSequence_EachStepWaitsForItsAck_NakStalls_S1F13CanBeDisabled()
        {
            var drv = new FakeSecsDriver();
            new GEMService(drv, DemoSetup.GemSettings());
            drv.Connect();
            // On connect, only S1F13 goes out, and every later step waits for an acknowledgement.
            Assert.Equal("S1F13 []", Text(drv.Sent.Single()));
            Assert.Equal("S1F1", Next(drv, M(1, 14, L(B(0), L()))));
            // The S1F2 reply leads to S2F37 with False and an empty list, which disables all
            // events.
            Assert.Equal("S2F37 [False []]", Next(drv, M(1, 2, L())));
            // Each 0 ack moves the sequence on: first links and then report definitions are
            // cleared with empty lists.
            Assert.Equal("S2F35 [0 []]", Next(drv, M(2, 38, B(0))));
            Assert.Equal("S2F33 [0 []]", Next(drv, M(2, 36, B(0))));
            // Report 10 is defined with VIDs 1001 and 1002, then CEID 100 is linked to report 10,
            // then CEID 100 is enabled.
            Assert.Equal("S2F33 [0 [[10 [1001 1002]]]]", Next(drv, M(2, 34, B(0))));
            Assert.Equal("S2F35 [0 [[100 [10]]]]", Next(drv, M(2, 34, B(0))));
            Assert.Equal("S2F37 [True [100]]", Next(drv, M(2, 36, B(0))));
            // S2F23 carries TRID 1, period 000001, TOTSMP, REPGSZ 1 and the VIDs. The first has
            // TOTSMP 0, which stops the trace, and the second starts it with 3 samples.
            Assert.Equal("S2F23 [1 000001 0 1 [1001 1002]]", Next(drv, M(2, 38, B(0))));
            Assert.Equal("S2F23 [1 000001 3 1 [1001 1002]]", Next(drv, M(2, 24, B(0))));

            var nak = new FakeSecsDriver();
            new GEMService(nak, DemoSetup.GemSettings());
            nak.Connect();
            Next(nak, M(1, 14, L(B(0), L())));
            Assert.Equal("S2F37 [False []]", Next(nak, M(1, 2, L())));
            // A non-zero ack to S2F37 stops the sequence, so nothing follows within 500 ms.
            Assert.Null(Next(nak, M(2, 38, B(1)), 500));

            var settings = DemoSetup.GemSettings();
            settings.DisableS1F13 = true;
            var noS1F13 = new FakeSecsDriver();
            new GEMService(noS1F13, settings);
            noS1F13.Connect();
            // With S1F13 disabled, connecting sends S1F1 first.
            Assert.Equal("S1F1", Text(noS1F13.Sent.Single()));
        }

        [Fact]
        public void GemSequence_ReportSetupDisabled_GoesFromS1F1ToTraceStopAndStart()
        {
            var settings = DemoSetup.GemSettings();
            settings.DisableS2F33 = true;
            var drv = new FakeSecsDriver();
            new GEMService(drv, settings);
            drv.Connect();
            Assert.Equal("S1F1", Next(drv, M(1, 14, L(B(0), L()))));
            // With report set-up disabled, S1F2 leads straight to the trace stop.
            Assert.Equal("S2F23 [1 000001 0 1 [1001 1002]]", Next(drv, M(1, 2, L())));
            Assert.Equal("S2F23 [1 000001 3 1 [1001 1002]]", Next(drv, M(2, 24, B(0))));
        }

        [Fact]
        public void TraceRequest_VidsTakeVidDataType_NotTotsmps()
        {
            var settings = DemoSetup.GemSettings();
            settings.DisableS2F33 = true;
            settings.VID_DataType = eSECSDataType.Ascii;
            var drv = new FakeSecsDriver();
            new GEMService(drv, settings);
            drv.Connect();
            Next(drv, M(1, 14, L(B(0), L())));
            Assert.Equal("S2F23 [1 000001 0 1 [1001 1002]]", Next(drv, M(1, 2, L())));

            // In the S2F23 list, index 2 is TOTSMP and index 4 is the VID list.
            var items = drv.Sent.Last().Items[0].Items;
            Assert.Equal(ItemFormatCode.U4, items[2].FormatCode);
            // The VIDs follow VID_DataType and become ASCII of length 4, while TOTSMP stays U4.
            Assert.Equal(new[] { "A 4", "A 4" }, items[4].Items.Cast<SecsItem>().Select(v => v.FormatCode + " " + v.Count));
        }

        [Fact]
        public void TraceData_VidNamesCycleOverSamples_LastSampleRestartsTrace_UnknownTridDropped()
        {
            var drv = new FakeSecsDriver();
            var gem = new GEMService(drv, DemoSetup.GemSettings());
            var data = new ConcurrentQueue<Tuple<string, object>>();
            gem.DataReceivedEvent += (name, d) => data.Enqueue(Tuple.Create(name, d));

            // TRID 9 is unknown, so it raises no data event and gets no reply.
            drv.Deliver(M(6, 1, L(U4(9), I4(1), A("20240101000000"), L(U4(1), U4(2)))));
            // Sample number 3 is the last of the 3 configured samples, so the service restarts the
            // trace.
            Assert.Equal("S2F23 [1 000001 3 1 [1001 1002]]", Next(drv, M(6, 1, L(U4(1), I4(3), A("20240101000003"), L(U4(25), U4(101), U4(26), U4(102))))));

            var trace = (TraceData)data.Single().Item2;
            Assert.Equal("TRID=1", data.Single().Item1);
            Assert.Equal(3, trace.SamplingNo);
            // The four values cycle over the two trace VIDs: 25 and 26 map to 1001 Temperature,
            // and 101 and 102 map to 1002 Pressure.
            Assert.Equal(new[] { "1001 Temperature=25", "1002 Pressure=101", "1001 Temperature=26", "1002 Pressure=102" },
                         trace.DataList.Select(v => string.Format("{0} {1}={2}", v.ID, v.Name, v.StrVal)));
        }

        [Fact]
        public void EventReport_UnknownRptidKeptAsInvalid_UnknownCeidDropped()
        {
            var drv = new FakeSecsDriver();
            var gem = new GEMService(drv, DemoSetup.GemSettings());
            var data = new ConcurrentQueue<Tuple<string, object>>();
            gem.DataReceivedEvent += (name, d) => data.Enqueue(Tuple.Create(name, d));

            // CEID 555 is unknown and the whole report is dropped, so only the CEID 100 report
            // reaches the queue.
            drv.Deliver(M(6, 11, L(U4(1), U4(555), L(L(U4(10), L(U4(1), U4(2)))))));
            // Report 10 is known and maps 25 and 101 to its VIDs. Report 99 is unknown and is kept
            // as a single Invalid entry holding 7.
            drv.Deliver(M(6, 11, L(U4(2), U4(100), L(L(U4(10), L(U4(25), U4(101))), L(U4(99), L(U4(7)))))));

            var ev = (CollectionEventData)data.Single().Item2;
            Assert.Equal("CEID=100", data.Single().Item1);
            Assert.Equal(new[] { "10 Temperature=25", "10 Pressure=101", "99 Invalid RPTID=7" },
                         ev.DataList.Select(v => string.Format("{0} {1}={2}", v.RPTID, v.Name, v.StrVal)));
            // The indexer looks a value up by VID, and 1002 is Pressure.
            Assert.Equal("101", ev["1002"].StrVal);
        }
    }

    /// <summary>Workflow mapping through the app: the DB's (module, trigger) rows pick the workflow.</summary>
    [Collection("app")]
    public class WorkflowMappingTests
    {
        /// <summary>
        /// Shared through the "app" collection. The constructor clears what it received so each
        /// test starts from an empty record.
        /// </summary>
        readonly DemoFixture fx;

        public WorkflowMappingTests(DemoFixture fx)
        {
            this.fx = fx;
            fx.Clear();
        }

        [Fact]
        public void MappedGemTriggerRunsWithInvokerWithoutGem_MissingTargetLogged_UnmappedMessagesRunNothing()
        {
            var app = BRILELINApplication.GetBRILELINApplication();
            var logs = new ConcurrentQueue<string>();
            BRILELINApplication.LogEventHandler onLog = (src, l) => logs.Enqueue(src + ": " + l);
            app.LogEvent += onLog;
            try
            {
                Assert.True(app.Initialize(DemoSetup.EQPID, fx.Server.DataSource, DemoFixture.Db, "sa", "pw", false));
                app.Start();
                // Two S2F23 messages (trace stop then start) mark the end of the GEM set-up before
                // any equipment messages are sent.
                Assert.True(DemoFixture.WaitFor(() => fx.Received.Count(m => m.Stream == 2 && m.Function == 23) == 2), fx.Functions());

                fx.Equipment.Send(DemoSetup.S6F11(30, 99));
                fx.Equipment.Send(DemoSetup.S6F1(1, 31, 98));
                Func<string[]> runs = () => logs.Where(l => l.StartsWith("Workflow: Run Workflow") || l.Contains("Not found workflow file")).ToArray();
                // One of the two equipment messages runs a workflow, and the other has no workflow
                // file.
                Assert.True(DemoFixture.WaitFor(() => runs().Length == 2), string.Join("\n", logs));
                // The pause then a second count checks that no extra workflow runs appear late.
                System.Threading.Thread.Sleep(300);

                Assert.Equal(2, runs().Length);
                Assert.Contains("Workflow: Run Workflow => Workflow: LotStart.xaml, Invoker: SECS1_GEM, Message: CEID=100, Result: SECS1 reported CEID=100", runs());
                Assert.Contains(runs(), l => l.Contains("Not found workflow file, File=TraceCollect, MessageName=TRID=1"));
            }
            finally
            {
                app.Stop();
                app.Dispose();
                app.LogEvent -= onLog;
                // Waiting for the equipment to be deselected lets the next test in the collection
                // connect from a clean state.
                DemoFixture.WaitFor(() => !fx.Equipment.IsSelected);
            }
        }
    }
}
