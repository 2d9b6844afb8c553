/*
 * Creates log4net loggers that each write through their own date-rolling file appender, and keeps
 * them in a static name-to-logger dictionary so GetLogger hands back the same instance later.
 * Every public path that creates or looks up a logger first runs the one-time BasicConfigurator
 * setup. Further static helpers change the root level, reopen every file appender in the
 * repository, and change the retention days of a logger's own appender, which they find by the
 * logger's name.
 */
using System;
using System.IO;
using System.Collections.Generic;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace BRILELIN.Framework.Log
{
    class LogManager
    {
#region Configure

        /// <summary>
        /// Guards BasicConfigurator so it runs once per process, not once per logger.
        /// </summary>
        private static bool m_IsConfigured = false;

        private static void _configure()
        {
            if (false == m_IsConfigured)
            {
                m_IsConfigured = true;
                log4net.Config.BasicConfigurator.Configure();
            }
        }
#endregion Configure

#region Logger
        /// <summary>
        /// Create New Logger
        /// </summary>
        /// <param name="name">Log4Net Logger Name</param>
        /// <param name="directoryName">Saving Directory Name</param>
        /// <param name="fileName">LogFileName_DateTime.Log</param>
        /// <param name="isHourly">Add FileName by Hour Pattern</param>
        /// <param name="maxDays">Log Saving Retention period (Unit:day)</param>
        /// <returns></returns>
        public static ILog GetNewLogger(string name, string directoryName, string fileName, bool isHourly = true, double maxDays = 30)
        {
            _configure();
            string loggerName = name;
            for (int index = 0; ; )
            {
                // Loop check same logger name exsit
                if (false == m_List.ContainsKey(loggerName))
                {
                    break;
                }
                // Adds a growing numeric suffix until the name is free, e.g. with "Main" and
                // "Main1" taken, the new logger becomes "Main2".
                loggerName = name + (++index).ToString();
            }
            // The trailing underscore separates the fixed prefix from the date text the appender
            // appends, so directory "Logs" and file "App" give "Logs/App_" followed by the
            // formatted DatePattern.
            RollingFileAppender app = GetNewFileAppender(loggerName, Path.Combine(directoryName, fileName) + "_", isHourly, maxDays);
            ILog logger = log4net.LogManager.GetLogger(loggerName);
            (logger.Logger as Logger).AddAppender(app);
            m_List.Add(loggerName, logger);
            return logger;
        }

        public static ILog GetLogger(string name)
        {
            _configure();

            if (m_List.ContainsKey(name))
                return m_List[name];

            // Names never created here fall through to log4net, which returns a logger without
            // this class's file appender.
            return log4net.LogManager.GetLogger(name);
        }

        private static Dictionary<string, ILog> m_List = new Dictionary<string, ILog>();

#endregion Logger
        
        /// <summary>
        /// Change the minimum logging level for the entire system
        /// </summary>
        public static void SetLogLevel(Level level)
        {
            Hierarchy h = (Hierarchy)log4net.LogManager.GetRepository();

            h.Root.Level = level;
            // Notifies repository listeners so the new root level takes effect.
            h.RaiseConfigurationChanged(EventArgs.Empty);
        }

        public static void ReInit()
        {
            Hierarchy h = (Hierarchy)log4net.LogManager.GetRepository();
            foreach (var appender in h.GetAppenders())
            {
                FileAppender fileAppender = appender as FileAppender;
                if (fileAppender != null)
                {
                    // Reactivating a file appender makes it reopen its target file with its
                    // current settings.
                    fileAppender.ActivateOptions();
                }
            }
            h.RaiseConfigurationChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Modify Log Save Maximum Date
        /// </summary>
        public static void SetMaxDaysRollBackups(string name, double days) 
        {
            // For a name not made by GetNewLogger, no appender carries the logger's name, so
            // GetAppender yields null and nothing is changed.
            Logger logger = GetLogger(name).Logger as Logger;
            if (logger == null)
                return;
            var appender = logger.GetAppender(logger.Name);
            if (appender is RollingFileAppender)
            {
                (appender as RollingFileAppender).MaxDaysRollBackups = days;
            }
        }

        private static RollingFileAppender GetNewFileAppender(string name, string filePath, bool isHourly, double maxDays)
        {
            RollingFileAppender roller = new RollingFileAppender();
            roller.Name = name;

            // log file setting
            roller.File = filePath;
            // Quoted 'Log' is literal text, so the hourly form starts a new file each hour and the
            // daily form each day.
            roller.DatePattern = isHourly ? "yyyy-MM-dd_HH.'Log'" : "yyyy-MM-dd.'Log'";
            roller.RollingStyle = RollingFileAppender.RollingMode.Date;
            roller.MaxDaysRollBackups = maxDays;
            roller.AppendToFile = true;
            // Must be false for the date pattern to become part of the active file name rather
            // than only of rolled backups.
            roller.StaticLogFileName = false;

            // log pattern setting
            PatternLayout patternLayout = new PatternLayout("%d{yyyy-MM-dd HH:mm:ss.fff} %-5p %m%n");
            roller.Layout = patternLayout;
            // Layout and appender only apply their settings once ActivateOptions is called, so
            // these two calls must come after every property is set.
            patternLayout.ActivateOptions();
            roller.ActivateOptions();
            return roller;
        }
    }
}
