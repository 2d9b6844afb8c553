using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using BRILELIN.Data;
using BRILELIN.Data.Model;
using BRILELIN.Framework.Driver;
using BRILELIN.Framework.Service.GEM;

namespace BRILELIN.Framework
{
    /// <summary>
    /// The application core of an equipment app: reads the equipment and its drivers from the
    /// configuration DB, loads and runs the drivers (a driver with a GEM setting also runs under a
    /// GEMService named "&lt;driver&gt;_GEM"), runs the workflow that WorkflowMapping names for a
    /// driver message, and reports connection, state and log events. One instance per domain; the
    /// workflow domain reaches the parent's instance through remoting.
    /// </summary>
    public class BRILELINApplication : MarshalByRefObject, IDisposable
    {
        public delegate void ConnectionStateChangeEventHandler(string driverName);
        public delegate void EquipmentStateChangeEventHandler(string eqpid, string driverName, string state);
        public delegate void OnlineModeChangeEventHandler(string eqpid, string driverName, string mode);
        public delegate void LogEventHandler(string source, string log);

        public event ConnectionStateChangeEventHandler Connected;
        public event ConnectionStateChangeEventHandler Disconnected;
        public event EquipmentStateChangeEventHandler EquipmentStateChangeEvent;
        public event OnlineModeChangeEventHandler OnlineModeChangeEvent;
        public event LogEventHandler LogEvent;
        public event Action InitializeCompleted;

        private const string SOURCE = "BRILELIN";

        private static BRILELINApplication instance;
        private static readonly object sync = new object();

        private DriverManager driverMgr;
        private WorkflowManager wfMgr;
        private List<WorkflowMapping> mappings = new List<WorkflowMapping>();
        private List<string> cusLibFiles = new List<string>();
        private ILog logger;
        private string[] dbArgs;

        public static BRILELINApplication GetBRILELINApplication()
        {
            lock (sync)
            {
                if (instance == null) instance = new BRILELINApplication();
                return instance;
            }
        }

        /// <summary>
        /// Replaces this domain's instance (the workflow domain takes the parent's).
        /// </summary>
        public void SetBRILELINApplication(BRILELINApplication app)
        {
            lock (sync) instance = app;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public string EQPID { get; private set; }
        public string EQP_MODEL { get; private set; }
        public string EQP_VERSION { get; private set; }
        public string LogPath { get; private set; }

        /// <summary>
        /// Takes EQPID and the DB settings from the start arguments, given as KEY=VALUE
        /// (EQPID, DB_DATASOURCE, DB_DATABASE, DB_USERID, DB_PASSWORD, LOCAL_DB_MODE).
        /// </summary>
        public bool Initialize()
        {
            var args = new Dictionary<string, string>();
            foreach (string arg in Environment.GetCommandLineArgs().Skip(1))
            {
                string[] kv = arg.Split(new char[] { '=' }, 2);
                if (kv.Length == 2) args[kv[0]] = kv[1];
            }

            Func<string, string> get = key => args.ContainsKey(key) ? args[key] : "";
            return Initialize(get("EQPID"), get("DB_DATASOURCE"), get("DB_DATABASE"), get("DB_USERID"), get("DB_PASSWORD"),
                              get("LOCAL_DB_MODE").Equals("true", StringComparison.OrdinalIgnoreCase));
        }

        public bool Initialize(string eqpid, string datasource, string database, string userid, string password, bool isIniOnly)
        {
            EQPID = eqpid;
            dbArgs = new string[] { datasource, database, userid, password, isIniOnly.ToString() };

            try
            {
                if (!DBMgr.Inst.Initialize("MSSQL", datasource, database, userid, password, isIniOnly))
                {
                    ErrorLogWrite(string.Format("DB connection failed, DataSource={0}, DataBase={1}", datasource, database), DBMgr.Inst.LastException);
                    return false;
                }

                Equipment eqp = DBMgr.Inst.GET_DATA(DBNAME.Equipment, new KV("EquipmentID", eqpid)) as Equipment;
                if (eqp == null)
                {
                    ErrorLogWrite(string.Format("Not found equipment, EQPID={0}", eqpid));
                    return false;
                }

                EQP_MODEL = eqp.ModelID;
                EQP_VERSION = eqp.Version;
                LogPath = string.IsNullOrEmpty(eqp.LogPath) ? Path.Combine(Environment.CurrentDirectory, "Log") : eqp.LogPath;
                bool isHourly = "Hourly".Equals(eqp.LogStyle, StringComparison.OrdinalIgnoreCase);

                if (logger == null)
                    logger = Log.LogManager.GetNewLogger(eqpid, LogPath, eqpid, isHourly, eqp.LogBackupDays);
                LogWrite(string.Format("Initialize EQPID={0}, Model={1}, Version={2}", EQPID, EQP_MODEL, EQP_VERSION), true, SOURCE);

                loadDrivers(eqp, isHourly);

                mappings = ((List<WorkflowMapping>)DBMgr.Inst.GET_DATA_LIST(DBNAME.WorkflowMapping,
                            new KV("ModelID", EQP_MODEL), new KV("Version", EQP_VERSION))).ToList();

                // Custom libraries are the model version's "LIB" files, passed without extension.
                cusLibFiles = ((List<BRILELIN.Data.Model.FileInfo>)DBMgr.Inst.GET_DATA_LIST(DBNAME.FileInfo,
                                new KV("ModelID", EQP_MODEL), new KV("Version", EQP_VERSION)))
                              .Where(f => f.FileType == "LIB").Select(f => Path.GetFileNameWithoutExtension(f.FileName)).ToList();

                wfMgr = new WorkflowManager();
                wfMgr.LogEvent += log => LogWrite(log, true, "Workflow");
                wfMgr.Initialize(EQPID, cusLibFiles.ToArray());
                LogWrite(string.Format("Custom Library: {0}", wfMgr.GetCustomLibVersionInfo()), true, SOURCE);
            }
            catch (Exception ex)
            {
                ErrorLogWrite("Initialize()", ex);
                return false;
            }

            try
            {
                if (InitializeCompleted != null) InitializeCompleted();
            }
            catch (Exception ex)
            {
                ErrorLogWrite("InitializeCompleted", ex);
            }
            return true;
        }

        /// <summary>
        /// One driver per DriverName among the equipment's DriverParameter rows: the file is
        /// loaded, each row's Name/Value set as a driver property, and a GemSettingID adds the
        /// GEMService over it with the model's GEM settings.
        /// </summary>
        private void loadDrivers(Equipment eqp, bool isHourly)
        {
            driverMgr = new DriverManager();
            driverMgr.Connected += driverMgr_Connected;
            driverMgr.Disconnected += driverMgr_Disconnected;
            driverMgr.MessageReceived += driverMgr_MessageReceived;
            driverMgr.LogEvent += (name, log) => LogWrite(log, true, name);

            var rows = (List<DriverParameter>)DBMgr.Inst.GET_DATA_LIST(DBNAME.DriverParameter, new KV("EquipmentID", EQPID));
            foreach (var group in rows.GroupBy(r => r.DriverName))
            {
                string file = group.Select(r => r.DriverFileName).FirstOrDefault(f => !string.IsNullOrEmpty(f));
                IDriver driver = Common.Utils.CreateInstance(file, typeof(IDriver)) as IDriver;
                if (driver == null)
                {
                    ErrorLogWrite(string.Format("Not found IDriver in {0}, Driver={1}", file, group.Key));
                    continue;
                }

                foreach (var row in group)
                    Common.Utils.SetDriverParameter(row.Name, row.Value, driver);

                driverMgr.Add(group.Key, file, driver, LogPath, isHourly, eqp.LogBackupDays);
                LogWrite(string.Format("Driver loaded: {0} ({1})", group.Key, file), true, SOURCE);

                string gsid = group.Select(r => r.GemSettingID).FirstOrDefault(g => !string.IsNullOrEmpty(g));
                if (gsid != null)
                {
                    GEMSettings gemSettings = DBMgr.Inst.GetGEMObject(EQP_MODEL, gsid) as GEMSettings;
                    driverMgr.Add(group.Key + "_GEM", file, new GEMService(driver, gemSettings), LogPath, isHourly, eqp.LogBackupDays);
                    LogWrite(string.Format("GEM service: {0}_GEM (GemSettingID={1})", group.Key, gsid), true, SOURCE);
                }
            }
        }

        public void Start()
        {
            if (driverMgr == null) return;
            driverMgr.Start();
            LogWrite("BRILELIN Started", true, SOURCE);
        }

        public void Stop()
        {
            if (driverMgr == null) return;
            driverMgr.Stop();
            LogWrite("BRILELIN Stopped", true, SOURCE);
        }

        /// <summary>
        /// isLibraryOnly: reload the custom libraries from ".\Custom Library" in run time;
        /// otherwise stop everything and initialize again from the DB.
        /// </summary>
        public bool Reinitialize(bool isLibraryOnly)
        {
            try
            {
                if (isLibraryOnly)
                {
                    wfMgr.ReInitialize(cusLibFiles);
                    return true;
                }

                LogWrite("Reinitialize", true, SOURCE);
                Stop();
                Dispose();
                if (!Initialize(EQPID, dbArgs[0], dbArgs[1], dbArgs[2], dbArgs[3], bool.Parse(dbArgs[4])))
                    return false;
                Start();
                return true;
            }
            catch (Exception ex)
            {
                ErrorLogWrite("Reinitialize()", ex);
                return false;
            }
        }

        public void Dispose()
        {
            if (wfMgr != null)
            {
                wfMgr.Terminate();
                wfMgr = null;
            }
        }

        public List<string> GetDriverNameList()
        {
            return driverMgr == null ? new List<string>() : driverMgr.GetDriverNameList().ToList();
        }

        /// <summary>
        /// With isEvent the log goes to the LogEvent subscribers (the form shows it and writes it
        /// back here); without one, or with isEvent false, it is written to the application log.
        /// </summary>
        public void LogWrite(string log, bool isEvent, string source)
        {
            if (isEvent && LogEvent != null)
                LogEvent(source, log);
            else
                getLogger().Info(log);
        }

        public void ErrorLogWrite(string msg, Exception ex = null)
        {
            getLogger().Error(msg, ex);
        }

        private ILog getLogger()
        {
            return logger ?? Log.LogManager.GetLogger(SOURCE);
        }

        void driverMgr_Connected(string driverName, string driverFileName)
        {
            // The GEM wrapper reports itself connected when started; the tile follows the driver.
            if (driverName.Contains("_GEM")) return;
            LogWrite(string.Format("Connected: {0}", driverName), true, SOURCE);
            if (Connected != null) Connected(driverName);
        }

        void driverMgr_Disconnected(string driverName, string driverFileName)
        {
            if (driverName.Contains("_GEM")) return;
            LogWrite(string.Format("Disconnected: {0}", driverName), true, SOURCE);
            if (Disconnected != null) Disconnected(driverName);
        }

        /// <summary>
        /// "EQ_STATE" and "CONTROL_MODE" messages report the equipment state and control mode;
        /// every message whose driver (without "_GEM") and name match a WorkflowMapping row runs
        /// that workflow.
        /// </summary>
        void driverMgr_MessageReceived(string driverName, string driverFileName, string messageName, object data)
        {
            string module = driverName.Replace("_GEM", "");
            if (messageName == "EQ_STATE" && EquipmentStateChangeEvent != null)
                EquipmentStateChangeEvent(EQPID, module, Convert.ToString(data));
            else if (messageName == "CONTROL_MODE" && OnlineModeChangeEvent != null)
                OnlineModeChangeEvent(EQPID, module, Convert.ToString(data));

            foreach (var map in mappings.Where(m => m.ModuleName == module && m.Trigger == messageName))
                wfMgr.RunWorkflow(map.Workflow, driverName, messageName, data);
        }
    }
}
