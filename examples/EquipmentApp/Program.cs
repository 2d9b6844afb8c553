// Example equipment app: the framework's form over the configuration DB (SQL Server stand-in,
// seeded here), the HsmsSecsDriver plug-in talking to a second HsmsDriver playing the equipment on
// 127.0.0.1, and the LotStart workflow. A script drives it: GEM set-up, an event, a trace report,
// S2F17, shared memory, Re-initialize, Exit. Run: xvfb-run -a mono EquipmentApp.exe
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRILELIN.Framework.Service.Data;
using SELTEVIA.Hsms.SECSII;
using SqlServerStandIn;

namespace EquipmentApp
{
    /// <summary>
    /// Runs the form on the main thread and a test script on a background thread. Each failed Check
    /// raises failures, which decides the exit code.
    /// </summary>
    static class Program
    {
        static int failures;

        static void Check(bool ok, string what)
        {
            Console.WriteLine("  [{0}] {1}", ok ? "ok" : "FAILED", what);
            if (!ok) failures++;
        }

        /// <summary>
        /// Polls every 50 ms until the condition holds or ms passes (15 s by default). It then
        /// checks once more and returns that result, so a condition met right at the deadline still
        /// passes.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (!condition() && DateTime.Now < until) Thread.Sleep(50);
            return condition();
        }

        static string Functions(ConcurrentQueue<SecsMessage> q)
        {
            // Lists the queued messages as text, for example "S1F13 S2F23 S6F12", for the check
            // messages.
            return string.Join(" ", q.Select(m => string.Format("S{0}F{1}", m.Stream, m.Function)));
        }

        [STAThread]
        static int Main()
        {
            // The workflows, custom library and driver are found in the app folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // Logs go to a Log folder under the app folder. Seed passes this path to the equipment
            // row and the driver parameters.
            string logPath = Path.Combine(Environment.CurrentDirectory, "Log");
            // The port is chosen before seeding, because it is both the seeded PortNo parameter
            // and the port the equipment listens on.
            int port = DemoSetup.FreePort();

            // The using block disposes the database server only after the form has closed and the
            // equipment has been terminated.
            using (var db = new TdsServer("127.0.0.1", 0).Start())
            {
                Console.WriteLine("DB stand-in at {0}", db.DataSource);
                DemoSetup.Seed(db.DataSource, DemoSetup.DB, port, logPath);
                var received = new ConcurrentQueue<SecsMessage>();
                var equipment = DemoSetup.StartEquipment(port, logPath, received);

                var form = new EquipmentForm
                {
                    DebugMode = true, EQPID = DemoSetup.EQPID, DataSource = db.DataSource, DataBase = DemoSetup.DB, UserId = "sa", Password = "pw"
                };
                // The script starts once the form is shown, on a background thread, so
                // Application.Run keeps pumping messages. The script touches the UI through Invoke
                // or BeginInvoke.
                form.Shown += (s, e) => new Thread(() => Script(form, equipment, received, logPath)) { IsBackground = true }.Start();
                Application.Run(form);

                equipment.Terminate();
            }
            Console.WriteLine(failures == 0 ? "All jobs done." : failures + " check(s) failed.");
            // Exit code 0 means every check passed; otherwise it is 1.
            return failures == 0 ? 0 : 1;
        }

        static void Script(EquipmentForm form, SELTEVIA.Hsms.HsmsDriver equipment, ConcurrentQueue<SecsMessage> received, string logPath)
        {
            try
            {
                Console.WriteLine("1. Started: title '{0}'", form.Text);
                Check(form.Text.Contains("EQ1") && form.Text.Contains("DEMO-MODEL"), "title shows the equipment");
                var tiles = form.App.GetDriverNameList();
                Check(tiles.SequenceEqual(new[] { DemoSetup.DRIVER }), "driver tiles: " + string.Join(",", tiles));

                Console.WriteLine("3. GEM set-up");
                // The equipment has to see at least two S2F23 messages from the host's GEM set-up
                // before the connection is checked.
                Check(WaitFor(() => received.Count(m => m.Stream == 2 && m.Function == 23) >= 2), "equipment saw: " + Functions(received));
                Check(WaitFor(() => form.LogText.Contains("Connected: SECS1")), "connection reached the form");

                Console.WriteLine("3/4. S6F11 CEID 100 runs LotStart.xaml");
                equipment.Send(DemoSetup.S6F11(25, 101));
                // LotStart.xaml is expected to produce this text. LotReport.Describe("SECS1",
                // "CEID=100") returns "SECS1 reported CEID=100".
                Check(WaitFor(() => form.LogText.Contains("Result: SECS1 reported CEID=100")), "workflow result in the log");
                Console.WriteLine("3/4. S6F1 TRID 1 is mapped to a workflow file that is not there");
                equipment.Send(DemoSetup.S6F1(1, 26, 102));
                Check(WaitFor(() => form.LogText.Contains("Not found workflow file")), "missing workflow logged");
                Console.WriteLine("3. S2F17 answered");
                // S2F17 is sent with the wait bit set. The lambda assigns s2f18 as it searches the
                // queue, so the found reply's SML can go into the check message.
                equipment.Send(new SecsMessage { Stream = 2, Function = 17, WaitBit = true });
                SecsMessage s2f18 = null;
                Check(WaitFor(() => (s2f18 = received.FirstOrDefault(m => m.Stream == 2 && m.Function == 18)) != null), "S2F18 " + (s2f18 == null ? "" : s2f18.SML));

                Console.WriteLine("5. Shared memory and log files");
                // The mapped file is created only if it does not exist yet, then written and read
                // back.
                if (!BRILELINSharedMemory.ContainMMF("EQ1_DATA")) BRILELINSharedMemory.CreateOrOpen("EQ1_DATA");
                BRILELINSharedMemory.WRITE("EQ1_DATA", "LOT-0001");
                Check(BRILELINSharedMemory.READ<string>("EQ1_DATA") == "LOT-0001", "shared memory read back");
                var files = Directory.GetFiles(logPath, "*.Log").Select(Path.GetFileName).ToList();
                // The app should have written log files whose names start with the equipment ID
                // EQ1 and the driver name SECS1.
                Check(files.Any(f => f.StartsWith("EQ1_")) && files.Any(f => f.StartsWith("SECS1_")), "log files: " + string.Join(", ", files));

                Console.WriteLine("1. Re-initialize");
                // S1F13 is counted before re-initializing, so a higher count afterwards shows the
                // handshake ran again.
                int before = received.Count(m => m.Stream == 1 && m.Function == 13);
                // BeginInvoke does not wait for the menu click, which opens a question box. The
                // script thread can then find that box and press OK.
                form.BeginInvoke(new Action(() => form.ClickFileMenu("Re-initialize")));
                bool clicked = false;
                // The clicked flag stops OK being clicked again on later polls once the box has
                // been answered.
                Check(WaitFor(() => clicked || (clicked = EquipmentForm.ClickMessageBox("Question", "OK"))), "File > Re-initialize asked, OK clicked");
                Check(WaitFor(() => received.Count(m => m.Stream == 1 && m.Function == 13) > before), "GEM handshake again after re-initialize");

                Console.WriteLine("--- log pane ---\n" + form.LogText + "----------------");
            }
            catch (Exception ex)
            {
                // An exception counts as one failed check. The script still goes on to Exit.
                Check(false, ex.ToString());
            }
            Console.WriteLine("1. Exit");
            // File > Exit is clicked on the UI thread whether or not the steps passed, so
            // Application.Run in Main can return.
            form.Invoke(new Action(() => form.ClickFileMenu("Exit")));
        }
    }
}
