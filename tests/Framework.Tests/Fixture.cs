using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using BRILELIN.Data;
using BRILELIN.Data.Model;
using EquipmentApp;
using SELTEVIA.Hsms;
using SELTEVIA.Hsms.SECSII;
using SqlServerStandIn;
using Xunit;

namespace Framework.Tests
{
    /// <summary>
    /// The example's DB (EQ1 with the HSMS driver and GEM) plus EQ2 with FakeSecsDriver, on the SQL
    /// Server stand-in, and the equipment HsmsDriver on loopback. The app, DBMgr and the workflow
    /// remoting are per process, so every test using them is in this one collection.
    /// </summary>
    public class DemoFixture : IDisposable
    {
        public const string Db = "FrameworkTests";
        public readonly TdsServer Server;
        public readonly int Port = DemoSetup.FreePort();
        public readonly string LogPath;
        public readonly HsmsDriver Equipment;
        public readonly ConcurrentQueue<SecsMessage> Received = new ConcurrentQueue<SecsMessage>();

        public DemoFixture()
        {
            // The current directory is set to the test binaries' folder, so the log path and other
            // relative paths resolve there.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            LogPath = Path.Combine(Environment.CurrentDirectory, "TestLog");
            // Old logs are removed so that tests expecting a single log file find only this run's
            // file.
            if (Directory.Exists(LogPath)) Directory.Delete(LogPath, true);
            // Port 0 lets the server take any free port.
            Server = new TdsServer("127.0.0.1", 0).Start();
            DemoSetup.Seed(Server.DataSource, Db, Port, LogPath);

            var db = DBMgr.Inst;
            // EQ2's rows: its driver row names this test assembly as the driver file, with a Tag
            // parameter of sim-1. The mapping sends the LOT trigger from module SIM to the
            // LotStart workflow.
            db.SET_DATA(DBNAME.Equipment, new Equipment { EquipmentID = "EQ2", ModelID = "SIM-MODEL", Version = "1", LogPath = LogPath, LogStyle = "Daily", LogBackupDays = 7, DateTime = DateTime.Now });
            db.SET_DATA(DBNAME.DriverParameter, new DriverParameter { EquipmentID = "EQ2", DriverName = "SIM", DriverFileName = "Framework.Tests.dll", Name = "Tag", Value = "sim-1", DateTime = DateTime.Now });
            db.SET_DATA(DBNAME.WorkflowMapping, new WorkflowMapping { ModelID = "SIM-MODEL", Version = "1", ModuleName = "SIM", Trigger = "LOT", Workflow = "LotStart" });
            db.SET_DATA(DBNAME.FileInfo, new BRILELIN.Data.Model.FileInfo { ModelID = "SIM-MODEL", Version = "1", FileName = "LotLib.dll", FileType = "LIB" });

            // Messages the equipment receives from the host are queued into Received.
            Equipment = DemoSetup.StartEquipment(Port, LogPath, Received);
        }

        /// <summary>
        /// Empties Received; each test constructor calls it so message checks start from nothing.
        /// </summary>
        public void Clear()
        {
            SecsMessage m;
            while (Received.TryDequeue(out m)) { }
        }

        public string Functions()
        {
            // Lists received messages as S<stream>F<function> in arrival order, for assertions and
            // failure messages.
            return string.Join(" ", Received.Select(m => string.Format("S{0}F{1}", m.Stream, m.Function)));
        }

        /// <summary>
        /// Polls every 50 ms for up to ms milliseconds (15 s by default) and returns the final
        /// check, so a condition met at the deadline still passes.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (!condition() && DateTime.Now < until) Thread.Sleep(50);
            return condition();
        }

        public void Dispose()
        {
            Equipment.Terminate();
            Server.Dispose();
        }
    }

    /// <summary>
    /// Test classes marked Collection("app") share one DemoFixture and do not run in parallel with
    /// each other.
    /// </summary>
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<DemoFixture> { }
}
