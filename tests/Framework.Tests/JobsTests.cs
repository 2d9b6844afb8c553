/*
 * End-to-end tests of the equipment framework against the shared DemoFixture. They cover the
 * equipment form on its own UI thread, the application loading FakeSecsDriver from DB rows, GEM
 * over HSMS with the loopback equipment, the workflow manager, shared memory and the log manager.
 * Each test constructor clears the fixture's received queue, and tests that start app-wide parts
 * stop or dispose them in finally so the next test starts clean. Waits go through
 * DemoFixture.WaitFor because drivers, remoting and the form answer on other threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRILELIN.Framework;
using BRILELIN.Framework.Service.Data;
using BRILELIN.Framework.Service.GEM;
using EquipmentApp;
using EquipmentApp.Drivers;
using SELTEVIA.Hsms.SECSII;
using Xunit;

namespace Framework.Tests
{
    [Collection("app")]
    public class JobsTests
    {
        readonly DemoFixture fx;

        public JobsTests(DemoFixture fx)
        {
            this.fx = fx;
            fx.Clear();
        }

        /// <summary>
        /// Yields every control under c, depth first, each control before its children.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        [Fact]
        public void Job1_FormInitializesFromDb_ShowsTitleLogAndTiles_ReinitializesAndExits()
        {
            string title = null, log = null;
            Color tileColor = Color.Empty;
            List<string> tiles = null;
            bool reinit = false;
            Exception error = null;
            // The form runs its own message loop on an STA thread. A background thread started on
            // Shown drives it and writes its findings into the captured locals, which are read
            // after Join.
            var ui = new Thread(() =>
            {
                var form = new EquipmentForm { DebugMode = true, EQPID = DemoSetup.EQPID, DataSource = fx.Server.DataSource, DataBase = DemoFixture.Db, UserId = "sa", Password = "pw" };
                form.Shown += (s, e) => new Thread(() =>
                {
                    try
                    {
                        title = form.Text;
                        // The tile is the label with the driver's name inside a ucConnState
                        // control. It is looked up again on every call, through Invoke because the
                        // controls belong to the UI thread.
                        Func<Label> tile = () => (Label)form.Invoke(new Func<Label>(() =>
                            All(form).Where(c => c.GetType().Name == "ucConnState").SelectMany(All).OfType<Label>().FirstOrDefault(l => l.Text == DemoSetup.DRIVER)));
                        // Light green marks the driver as connected; the wait ends when that color
                        // shows or after 15 s.
                        DemoFixture.WaitFor(() => tile() != null && tile().BackColor == Color.LightGreen);
                        tileColor = tile().BackColor;
                        tiles = form.App.GetDriverNameList();
                        // Waits for the log line showing S1F14, the reply to establish
                        // communication, before reinitialising.
                        DemoFixture.WaitFor(() => form.LogText.Contains("SECS1: RCVD S1F14"));
                        // BeginInvoke rather than Invoke, because the menu click opens a modal
                        // question box that would otherwise block this thread.
                        form.BeginInvoke(new Action(() => form.ClickFileMenu("Re-initialize")));
                        // reinit stays true once ClickMessageBox has found and answered the
                        // Question box, so later polls do not click again.
                        reinit = DemoFixture.WaitFor(() => reinit || (reinit = EquipmentForm.ClickMessageBox("Question", "OK")));
                        // Reinitialising connects SECS1 a second time, so two Connected lines and
                        // a tile found again mean the app is back up.
                        DemoFixture.WaitFor(() => form.LogText.Split('\n').Count(l => l.Contains("BRILELIN: Connected: SECS1")) == 2 && tile() != null);
                        log = form.LogText;
                    }
                    catch (Exception ex) { error = ex; }
                    // Exit is clicked whatever happened, so Application.Run returns and the UI
                    // thread ends; any exception kept in error is asserted after Join.
                    form.Invoke(new Action(() => form.ClickFileMenu("Exit")));
                }) { IsBackground = true }.Start();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Gives the whole form run up to one minute to exit.
            Assert.True(ui.Join(60000), "the form did not exit");

            Assert.Null(error);
            Assert.Equal("DEBUG ▶ EQ1 ◀ DEMO-MODEL - 1.0", title);
            Assert.Equal(new[] { "SECS1" }, tiles);
            Assert.Equal(Color.LightGreen, tileColor);
            Assert.True(reinit);
            Assert.Contains("BRILELIN: Reinitialize", log);
            Assert.Equal(2, log.Split('\n').Count(l => l.Contains("BRILELIN: Connected: SECS1")));
            Assert.True(DemoFixture.WaitFor(() => !fx.Equipment.IsSelected), "Exit stops the drivers");
        }

        [Fact]
        public void Job2_DriverLoadedFromDbRows_StartedStopped_MessagesStateAndLogsReported()
        {
            // The application is one per process, so its handlers are removed in finally to keep
            // them from firing in later tests.
            var app = BRILELINApplication.GetBRILELINApplication();
            var events = new ConcurrentQueue<string>();
            BRILELINApplication.ConnectionStateChangeEventHandler con = n => events.Enqueue("connected " + n);
            BRILELINApplication.ConnectionStateChangeEventHandler dis = n => events.Enqueue("disconnected " + n);
            BRILELINApplication.EquipmentStateChangeEventHandler state = (eqp, n, s) => events.Enqueue(string.Format("state {0} {1} {2}", eqp, n, s));
            BRILELINApplication.LogEventHandler logs = (src, l) => events.Enqueue(src + ": " + l);
            app.Connected += con; app.Disconnected += dis; app.EquipmentStateChangeEvent += state; app.LogEvent += logs;
            try
            {
                // Initializing as EQ2 reads the rows the fixture added, so the loaded driver is a
                // FakeSecsDriver with Tag sim-1 and SIM is the only driver name.
                Assert.True(app.Initialize("EQ2", fx.Server.DataSource, DemoFixture.Db, "sa", "pw", false));
                var drv = FakeSecsDriver.Last;
                Assert.Equal("sim-1", drv.Tag);
                Assert.Equal(new[] { "SIM" }, app.GetDriverNameList());

                // Start and Stop must switch drv.Started; the driver events raised between them
                // must come out as the app's events.
                app.Start();
                Assert.True(drv.Started);
                drv.Connect();
                drv.Raise("EQ_STATE", "RUN");
                drv.Log("hello from the driver");
                app.Stop();
                Assert.False(drv.Started);
                drv.Disconnect();

                Assert.Contains("connected SIM", events);
                Assert.Contains("state EQ2 SIM RUN", events);
                Assert.Contains("SIM: hello from the driver", events);
                Assert.Contains("disconnected SIM", events);
                // The driver's log goes to a SIM_*.Log file in the fixture's log folder, and
                // exactly one such file must exist.
                string file = Directory.GetFiles(fx.LogPath, "SIM_*.Log").Single();
                Assert.Contains("hello from the driver", ReadShared(file));
            }
            finally
            {
                app.Dispose();
                app.Connected -= con; app.Disconnected -= dis; app.EquipmentStateChangeEvent -= state; app.LogEvent -= logs;
            }
        }

        /// <summary>
        /// Opens with FileShare.ReadWrite so that a log file the logger still holds open for
        /// writing can be read.
        /// </summary>
        internal static string ReadShared(string file)
        {
            using (var s = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var r = new StreamReader(s))
                return r.ReadToEnd();
        }

        [Fact]
        public void Job3_GemOverHsmsPlugin_SetsUpReports_AnswersS2F17_RaisesCeidAndTrid()
        {
            // A real HSMS host driver connects to the fixture's equipment port, and the GEM
            // service sets up reports through it.
            var drv = new HsmsSecsDriver { PortNo = fx.Port, MessageFile = "host-messages.xml", LogPath = Path.Combine(fx.LogPath, "job3") };
            var gem = new GEMService(drv, DemoSetup.GemSettings());
            var data = new ConcurrentDictionary<string, object>();
            gem.DataReceivedEvent += (name, d) => data[name] = d;
            try
            {
                drv.Initialize();
                // The setup is done once two S2F23 messages have arrived; the exact sequence then
                // checks the order of everything the GEM service sent.
                Assert.True(DemoFixture.WaitFor(() => fx.Received.Count(m => m.Stream == 2 && m.Function == 23) == 2), fx.Functions());
                Assert.Equal("S1F13 S1F1 S2F37 S2F35 S2F33 S2F33 S2F35 S2F37 S2F23 S2F23", fx.Functions());

                // The equipment sends an S2F17 date request, an event report and a trace. Two
                // entries in data plus the S2F18 reply end the wait.
                fx.Equipment.Send(new SecsMessage { Stream = 2, Function = 17, WaitBit = true });
                fx.Equipment.Send(DemoSetup.S6F11(25, 101));
                fx.Equipment.Send(DemoSetup.S6F1(1, 26, 102));
                Assert.True(DemoFixture.WaitFor(() => data.Count == 2 && fx.Received.Any(m => m.Function == 18)));

                var ev = (CollectionEventData)data["CEID=100"];
                Assert.Equal("LotStart", ev.EventName);
                Assert.Equal(new[] { "Temperature=25", "Pressure=101" }, ev.DataList.Select(v => v.Name + "=" + v.StrVal));
                var trace = (TraceData)data["TRID=1"];
                Assert.Equal(new[] { "Temperature=26", "Pressure=102" }, trace.DataList.Select(v => v.Name + "=" + v.StrVal));
                var s2f18 = fx.Received.First(m => m.Function == 18);
                // The S2F18 reply's first item holds a 16-character time text.
                Assert.Equal(16, s2f18.Items[0].Value.ToString().Length);
            }
            finally
            {
                drv.Terminate();
                // Waits until the equipment is no longer selected, so this session is gone before
                // the next test connects.
                DemoFixture.WaitFor(() => !fx.Equipment.IsSelected);
            }
        }

        [Fact]
        public void Job4_XamlWorkflowRunsWithResult_MissingWorkflowLogged()
        {
            var wm = new WorkflowManager();
            var logs = new ConcurrentQueue<string>();
            wm.LogEvent += logs.Enqueue;
            try
            {
                wm.Initialize("WFTEST", new[] { "LotLib" });
                Assert.Contains(logs, l => l.StartsWith("Started REMOTE_SVR"));
                Assert.StartsWith("LotLib=", wm.GetCustomLibVersionInfo());

                // One run of an existing workflow file and one of a missing name. Each writes a
                // log line with either Result: or Not found workflow file, so two such lines mean
                // both have finished.
                wm.RunWorkflow("LotStart.xaml", "SIM_GEM", "CEID=7", "data");
                wm.RunWorkflow("NoSuchFlow", "SIM", "LOT", null);
                Assert.True(DemoFixture.WaitFor(() => logs.Count(l => l.Contains("Result:") || l.Contains("Not found workflow file")) == 2), string.Join("\n", logs));
                Assert.Contains(logs, l => l.Contains("Workflow: LotStart.xaml, Invoker: SIM_GEM, Message: CEID=7, Result: SIM reported CEID=7"));
                Assert.Contains(logs, l => l.Contains("Not found workflow file, File=NoSuchFlow, MessageName=LOT"));
            }
            finally
            {
                wm.Terminate();
            }
        }

        [Fact]
        public void Job4_ReinitializeWithoutCustomLibraryFolderFails_LaterWorkflowsStillRun()
        {
            var wm = new WorkflowManager();
            var logs = new ConcurrentQueue<string>();
            wm.LogEvent += logs.Enqueue;
            try
            {
                wm.Initialize("WFTEST", new[] { "LotLib" });
                // The custom library folder must be missing from the working folder for
                // ReInitialize to fail.
                Assert.False(Directory.Exists("Custom Library"));
                Assert.ThrowsAny<Exception>(() => wm.ReInitialize(new List<string> { "LotLib" }));

                // A workflow run after the failed reinitialise must still complete with its
                // result.
                wm.RunWorkflow("LotStart.xaml", "SIM_GEM", "CEID=8", "data");
                Assert.True(DemoFixture.WaitFor(() => logs.Any(l => l.Contains("Workflow: LotStart.xaml, Invoker: SIM_GEM, Message: CEID=8, Result: SIM reported CEID=8"))), string.Join("\n", logs));
            }
            finally
            {
                wm.Terminate();
            }
        }

        [Fact]
        public void Job5_SharedMemoryWriteRead_LogFileWritten()
        {
            // The named shared memory is created first and disposed in finally; afterwards
            // ContainMMF must no longer find it.
            BRILELINSharedMemory.CreateOrOpen("FWTEST_MAP");
            try
            {
                var written = new TRIDInfo("5", "000010", 4, 2, "1001", "1002");
                BRILELINSharedMemory.WRITE("FWTEST_MAP", written);
                var read = BRILELINSharedMemory.READ<TRIDInfo>("FWTEST_MAP");
                // The VID list is compared joined by commas; the other fields must read back
                // exactly as written.
                Assert.Equal(new object[] { "5", "000010", 4, 2, "1001,1002" }, new object[] { read.ID, read.SamplingPeriod, read.TotalSample, read.ReportGroupSize, string.Join(",", read.VIDList) });
            }
            finally
            {
                BRILELINSharedMemory.Dispose("FWTEST_MAP");
            }
            Assert.False(BRILELINSharedMemory.ContainMMF("FWTEST_MAP"));

            string dir = Path.Combine(fx.LogPath, "job5");
            // The logger writes daily files named <prefix>_<yyyy-MM-dd>.Log in dir, as the path
            // below expects.
            var logger = BRILELIN.Framework.Log.LogManager.GetNewLogger("JOB5", dir, "Job5", false, 7);
            logger.Info("log line of job 5");
            string file = Path.Combine(dir, "Job5_" + DateTime.Now.ToString("yyyy-MM-dd") + ".Log");
            // The level appears before the text, followed by two spaces.
            Assert.Contains("INFO  log line of job 5", ReadShared(file));
        }
    }
}
