/*
 * Wraps one IDriver so that each of its events reaches listeners tagged with the wrapper's Name
 * and DriverFileName. The constructor subscribes to the driver's four events and re-raises each
 * one through its own event. Start opens a per-driver log4net logger and then initializes the
 * driver. Stop terminates the driver and detaches the logger's appenders, so the next Start builds
 * a new logger. A driver's log line is written to that file only when the driver asks for it and a
 * logger exists, but it is forwarded through LogEvent either way.
 */
using System;
using log4net;
using BRILELIN.Framework.Driver;

namespace BRILELIN.Framework
{
    /// <summary>
    /// DriverManager's wrapper of one IDriver: names it, starts and stops it, keeps its log file
    /// and re-raises its events with the driver's name and file.
    /// </summary>
    [Serializable]
    class DriverWapper
    {
        public delegate void ConnectionChangeEventHandler(string driverName, string driverFileName);
        public delegate void MessageReceivedHandler(string driverName, string driverFileName, string messageName, object data);
        public delegate void LogEventHandler(string driverName, string log);

        public event ConnectionChangeEventHandler Connected;
        public event ConnectionChangeEventHandler Disconnected;
        public event MessageReceivedHandler MessageReceived;
        public event LogEventHandler LogEvent;

        private IDriver driver;
        /// <summary>
        /// This field is not serialized, so a deserialized wrapper has no logger until Start
        /// creates one.
        /// </summary>
        [NonSerialized]
        private ILog logger;

        public DriverWapper(IDriver driver)
        {
            this.driver = driver;
            // The handlers are attached before any Start, so events the driver raises during
            // Initialize already reach the wrapper's subscribers.
            driver.ConnectedEvent += new IConnectionChangeEventHandler(driver_ConnectedEvent);
            driver.DisconnectedEvent += new IConnectionChangeEventHandler(driver_DisconnectedEvent);
            driver.DataReceivedEvent += new IDataReceivedEventHandler(driver_DataReceivedEvent);
            driver.LogEvent += new ILogEventHandler(driver_LogEvent);
        }

        public string Name { get; set; }
        public string DriverFileName { get; set; }
        public string LogPath { get; set; }
        public bool IsHourlyLog { get; set; }
        public int LogBackupDays { get; set; }

        public eDriverType DriverType
        {
            get { return driver.GetDriverType(); }
        }

        /// <summary>
        /// Opens the driver's own log file (LogPath\Name_date.Log) and initializes the driver.
        /// </summary>
        public void Start()
        {
            // A logger is created only when none is held, so calling Start again reuses it; Stop
            // sets it to null so the next Start makes a new one.
            if (logger == null)
                logger = Log.LogManager.GetNewLogger(Name, LogPath, Name, IsHourlyLog, LogBackupDays);
            driver.Initialize();
        }

        /// <summary>
        /// Terminates the driver and closes its log file, so a later Start can open it again.
        /// </summary>
        public void Stop()
        {
            driver.Terminate();
            if (logger != null)
            {
                (logger.Logger as log4net.Repository.Hierarchy.Logger).RemoveAllAppenders();
                logger = null;
            }
        }

        public bool SendData(object data)
        {
            return driver.SendData(data);
        }

        public IDriver _GetDriver()
        {
            return driver;
        }

        void driver_ConnectedEvent()
        {
            if (Connected != null) Connected(Name, DriverFileName);
        }

        void driver_DisconnectedEvent()
        {
            if (Disconnected != null) Disconnected(Name, DriverFileName);
        }

        void driver_DataReceivedEvent(string messageName, object data)
        {
            if (MessageReceived != null) MessageReceived(Name, DriverFileName, messageName, data);
        }

        void driver_LogEvent(eLogLevel level, string log, bool writeDriverLog)
        {
            // The field is read once into a local, so a Stop that nulls it between the check and
            // the call cannot leave a null reference here.
            ILog l = logger;
            if (writeDriverLog && l != null)
            {
                switch (level)
                {
                    case eLogLevel.Debug: l.Debug(log); break;
                    case eLogLevel.Info: l.Info(log); break;
                    case eLogLevel.Warn: l.Warn(log); break;
                    // Any level other than Debug, Info and Warn is logged as an error.
                    default: l.Error(log); break;
                }
            }

            // This is raised even when writeDriverLog is false or no logger is open.
            if (LogEvent != null) LogEvent(Name, log);
        }
    }
}
