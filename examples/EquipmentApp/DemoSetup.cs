// The example equipment's configuration DB content, GEM settings and the equipment side of the
// SECS link (a passive HsmsDriver answering from equipment-messages.xml). Used by the example app
// and by tests/Framework.Tests.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BRILELIN.Data;
using BRILELIN.Data.Model;
using BRILELIN.Framework.Service.GEM;
using SELTEVIA.Hsms;
using SELTEVIA.Hsms.SECSII;
using SELTEVIA.Hsms.Utils;

namespace EquipmentApp
{
    /// <summary>
    /// The constants tie the seeded rows together: driver SECS1 and GEM setting GEM1 appear in the
    /// driver parameters, the stored GEM object and both workflow mappings.
    /// </summary>
    public static class DemoSetup
    {
        public const string EQPID = "EQ1", MODEL = "DEMO-MODEL", VERSION = "1.0", DB = "EquipmentApp";
        public const string DRIVER = "SECS1", GSID = "GEM1";

        public static int FreePort()
        {
            // Binding to port 0 makes the OS assign an unused loopback port. The port is read from
            // LocalEndpoint and then the listener is released, so the caller can bind it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>VIDs 1001/1002 in report 10, linked to CEID 100; trace 1 samples both.</summary>
        public static GEMSettings GemSettings()
        {
            // UseTraceData is on, so trace 1 is part of the settings. The IDs here (VIDs
            // 1001/1002, report 10, CEID 100, trace 1) are the ones S6F11 and S6F1 below send.
            var gs = new GEMSettings { GemSettingParameterID = GSID, UseTraceData = true };
            gs.AddVIDInfo(new VIDInfo("1001") { Name = "Temperature" });
            gs.AddVIDInfo(new VIDInfo("1002") { Name = "Pressure" });
            gs.AddRPTIDInfo(new RPTIDInfo("10", "1001", "1002"));
            gs.AddCEIDInfo(new CEIDInfo("100", "10") { Name = "LotStart" });
            gs.AddTRIDInfo(new TRIDInfo("1", "000001", 3, 1, "1001", "1002"));
            return gs;
        }

        /// <summary>
        /// Creates the DB on the SQL Server stand-in and writes the equipment, its SECS driver (with
        /// GEM setting GEM1), the GEM settings, the workflow mappings and the custom library.
        /// </summary>
        public static void Seed(string dataSource, string db, int equipmentPort, string logPath)
        {
            var mgr = DBMgr.Inst;
            // Thanks to the short-circuit, Initialize runs only if CreateDB succeeded. Either
            // failure throws with DBMgr's last exception message.
            if (!mgr.CreateDB("MSSQL", dataSource, db, "sa", "pw") || !mgr.Initialize("MSSQL", dataSource, db, "sa", "pw"))
                throw new Exception("DB: " + mgr.GetLastExceptionMessage());

            mgr.SET_DATA(DBNAME.Equipment, new Equipment { EquipmentID = EQPID, ModelID = MODEL, Version = VERSION, LogPath = logPath, LogStyle = "Daily", LogBackupDays = 7, DateTime = DateTime.Now });
            // Each call writes one DriverParameter row for equipment EQ1, driver SECS1, file
            // HsmsSecsDriver.dll and GEM setting GEM1. The names used below match HsmsSecsDriver's
            // settable properties.
            Action<string, string> param = (name, value) => mgr.SET_DATA(DBNAME.DriverParameter, new DriverParameter
            {
                EquipmentID = EQPID, DriverName = DRIVER, DriverFileName = "HsmsSecsDriver.dll", Name = name, Value = value, GemSettingID = GSID, DateTime = DateTime.Now
            });
            param("RemoteAddress", "127.0.0.1");
            // This is the port the equipment side listens on, so the host driver connects to the
            // same port.
            param("PortNo", equipmentPort.ToString());
            param("DeviceID", "1");
            param("MessageFile", "host-messages.xml");
            param("LogPath", Path.Combine(logPath, "hsms"));
            // The GEM settings are stored under the model and the GEM setting ID GEM1. This is the
            // same ID the driver rows carry.
            mgr.SetGEMObject(MODEL, GSID, GemSettings(), "example");

            // CEID=100 maps to LotStart.xaml and TRID=1 maps to TraceCollect.xaml. Program's
            // script expects the TraceCollect file not to be found.
            mgr.SET_DATA(DBNAME.WorkflowMapping, new WorkflowMapping { ModelID = MODEL, Version = VERSION, ModuleName = DRIVER, Trigger = "CEID=100", Workflow = "LotStart.xaml", GemSettingID = GSID });
            mgr.SET_DATA(DBNAME.WorkflowMapping, new WorkflowMapping { ModelID = MODEL, Version = VERSION, ModuleName = DRIVER, Trigger = "TRID=1", Workflow = "TraceCollect.xaml", GemSettingID = GSID });
            // LotLib.dll is registered as a LIB file of the model, for the workflow step that
            // calls LotReport.
            mgr.SET_DATA(DBNAME.FileInfo, new BRILELIN.Data.Model.FileInfo { ModelID = MODEL, Version = VERSION, FileName = "LotLib.dll", FileType = "LIB" });
        }

        /// <summary>The equipment: passive HsmsDriver on 127.0.0.1:port; every received message is queued.</summary>
        public static HsmsDriver StartEquipment(int port, string logPath, ConcurrentQueue<SecsMessage> received)
        {
            var config = new Configuration();
            config.CommParameters.Name = "EQP";
            // The equipment is the non-host, passive side: it listens on port, while the host
            // driver connects actively. DeviceID 1 matches the DeviceID parameter seeded for the
            // host.
            config.CommParameters.IsHost = false;
            config.CommParameters.ConnectMode = ConnectMode.Passive;
            config.CommParameters.PortNo = port;
            config.CommParameters.DeviceID = 1;
            config.CommParameters.T3 = 5000;
            config.CommParameters.UseSyncronizedEvent = false;
            // All three logs share the name "equipment" and a folder under logPath. The debug log
            // is then turned off.
            foreach (var p in new[] { config.Secs2LogParameters, config.HsmsLogParameters, config.DebugLogParameters })
            {
                p.Name = "equipment";
                p.Path = Path.Combine(logPath, "equipment");
            }
            config.DebugLogParameters.Enabled = false;

            var equipment = new HsmsDriver();
            // Initialize loads equipment-messages.xml from the app folder. It runs before the
            // Received handler is attached and before Start.
            equipment.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "equipment-messages.xml"), config);
            // Every received message is queued. The caller polls this queue to see what the host
            // sent.
            equipment.Received += (s, e) => received.Enqueue(e.ReceivedMessage);
            equipment.Start(config);
            return equipment;
        }

        /// <summary>S6F11: DATAID, CEID 100, report 10 with Temperature and Pressure.</summary>
        public static SimpleSecsMessage S6F11(uint temperature, uint pressure)
        {
            var m = new SimpleSecsMessage(6, 11, true, 1);
            // Layout: L[3] holds DATAID 1, CEID 100, and L[1] of one report L[2] (RPTID 10, then
            // L[2] of values). S6F11(25, 101) sends Temperature 25 and Pressure 101.
            m.AddList(3);
            m.AddU4(1);
            m.AddU4(100);
            m.AddList(1);
            m.AddList(2);
            m.AddU4(10);
            m.AddList(2);
            m.AddU4(temperature);
            m.AddU4(pressure);
            return m;
        }

        /// <summary>S6F1: trace 1, sample number, sample time, the two VID values.</summary>
        public static SimpleSecsMessage S6F1(int sample, uint temperature, uint pressure)
        {
            var m = new SimpleSecsMessage(6, 1, true, 1);
            // Layout: L[4] holds TRID 1 as U4, the sample number as I4, the current time as a
            // 14-character yyyyMMddHHmmss string, and L[2] of the two values.
            m.AddList(4);
            m.AddU4(1);
            m.AddI4(sample);
            m.AddAscii(DateTime.Now.ToString("yyyyMMddHHmmss"));
            m.AddList(2);
            m.AddU4(temperature);
            m.AddU4(pressure);
            return m;
        }
    }
}
