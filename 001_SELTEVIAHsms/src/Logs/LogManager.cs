using System;
using System.Collections.Generic;
using log4net;
using log4net.Appender;
using log4net.Layout;
using System.IO;

using log4net.Config;
using log4net.Repository.Hierarchy;
using System.Runtime.CompilerServices;

namespace SELTEVIA.Hsms.Logs
{
    [Serializable]
    class LogManager
    {
        #region [ Member Variables ]

        /// <summary>
        /// Configuration runs once per process; the flag is not locked, so concurrent first calls
        /// can both configure.
        /// </summary>
        private static bool m_IsConfigured = false;
        private static Dictionary<string, ILog> m_List = new Dictionary<string, ILog>();
        public static bool _exists = true;
        protected static ILog _logger = null;

        #endregion

        private static void _configure()
        {
            if (!m_IsConfigured)
            {
                m_IsConfigured = true;

                RollingFileAppender appender = new RollingFileAppender();
                // Configures the root with an appender that has no file, so loggers inherit it
                // while each adds its own file appender below.
                BasicConfigurator.Configure(appender);
            }
        }

        /// <summary>
        /// 새로운 Logger를 생성합니다.
        /// </summary>
        /// <param name="name">로거 이름</param>
        /// <returns>생성된 로거</returns>
        public static ILog GetNewLogger(string name, string directoryName, string fileName, bool isHourly, double maxDays, string LogTimeFormat)
        {
            _configure();

            string loggerName = name;
            int i = 0;
            // Duplicate names get a numeric suffix, e.g. "Log", "Log1", "Log2", so every call
            // creates a separate logger and appender.
            while (m_List.ContainsKey(loggerName))
            {
                loggerName = name + (++i).ToString();
            }

            // The trailing underscore separates the base name from the date part, giving names
            // like "Secs2.log_2024-01-01_13.Log".
            string logPath = Path.Combine(directoryName, fileName) + "_";
            RollingFileAppender fileAppender = GetNewFileAppender(loggerName, logPath, isHourly, maxDays, LogTimeFormat);

            ILog newLogger = log4net.LogManager.GetLogger(loggerName);
            ((log4net.Repository.Hierarchy.Logger)newLogger.Logger).AddAppender(fileAppender);

            ILog logger = newLogger;

            // m_List is a plain dictionary with no lock; concurrent creation can corrupt it.
            m_List.Add(loggerName, logger);

            return logger;
        }

        /// <summary>
        /// 새로운 Logger를 생성합니다.
        /// </summary>
        /// <param name="name">로거 이름</param>
        /// <returns>생성된 로거</returns>
        public static ILog GetNewLogger(string name)
        {
            return GetNewLogger(name, "Log", name, true, 30, "[yyyy-MM-dd HH:mm:ss.fff]");
        }

        /// <summary>
        /// 로그를 얻어옵니다. (app.config 혹은 web.config의 Log4Net 설정을 사용)
        /// </summary>
        /// <param name="name">로거 이름</param>
        /// <param name="useLog4netConfig">log4net 설정 사용 여부</param>
        /// <returns>로그</returns>
        public static ILog GetLogger(string name, bool useLog4netConfig)
        {
            _configure();
            if (m_List.ContainsKey(name))
            {
                return m_List[name];
            }
            else
            {
                if (useLog4netConfig)
                {
                    ILog log = log4net.LogManager.GetLogger(name);
                    // The config-backed logger is cached under its plain name, so later calls with
                    // either flag return it.
                    m_List[name] = log;
                    return log;
                }
                else
                {
                    return GetNewLogger(name);
                }
            }
        }

        /// <summary>
        /// 특정 Logger의 로그 최대 보관 일자를 변경합니다.
        /// </summary>
        /// <param name="name">Logger 이름</param>
        /// <param name="days">최대 보관 일자 (Rolling mode가 2가 아니면 적용되지 않음)</param>
        public static void SetMaxDaysRollBackups(string name, double days)
        {
            log4net.Repository.Hierarchy.Logger logger = GetLogger(name, false).Logger as log4net.Repository.Hierarchy.Logger;
            if (logger == null) return;
            // Looks up the appender by the logger's own name, which matches the name GetNewLogger
            // gives its file appender.
            IAppender appender = logger.GetAppender(logger.Name);
            if (appender is RollingFileAppender)
            {
                ((RollingFileAppender)appender).MaxDaysRollBackups = days;
            }
        }

        /// <summary>
        /// 특정 Logger의 삭제 지연 시간을 변경합니다.
        /// </summary>
        /// <param name="name">Logger 이름</param>
        /// <param name="delayTime">삭제 지연 시간 (밀리세컨드)</param>
        public static void SetDeleteDelayTime(string name, int delayTime)
        {
            log4net.Repository.Hierarchy.Logger logger = GetLogger(name, false).Logger as log4net.Repository.Hierarchy.Logger;
            if (logger == null) return;
            IAppender appender = logger.GetAppender(logger.Name);
            if (appender is RollingFileAppender)
            {
                ((RollingFileAppender)appender).DeleteDelayTime = delayTime;
            }
        }

        /// <summary>
        /// FileAppender를 생성합니다.
        /// </summary>
        /// <param name="name">appender 이름</param>
        /// <param name="filePath">로그 파일 경로 및 이름</param>
        /// <param name="isHourly">시간 단위로 기록할 지 (true 시간 단위, false 일 단위)</param>
        /// <param name="maxDays">최대 보관 기간</param>
        /// <param name="LogTimeFormat">로그 시간 출력 포맷 / 포맷을 지정하지 않으면 로그 시간 출력하지 않음</param>
        /// <returns>FileAppender</returns>
        private static RollingFileAppender GetNewFileAppender(string name, string filePath, bool isHourly, double maxDays, string LogTimeFormat)
        {
            RollingFileAppender appender = new RollingFileAppender();
            appender.Name = name;
            appender.File = filePath;

            // 시간/일단위 로그 설정
            appender.DatePattern = isHourly ? "yyyy-MM-dd_HH.'Log'" : "yyyy-MM-dd.'Log'";
            appender.RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Date;
            appender.MaxDaysRollBackups = maxDays;

            appender.AppendToFile = true;
            // StaticLogFileName false makes log4net write straight to the dated file name instead
            // of renaming at roll time.
            appender.StaticLogFileName = false;

            PatternLayout layout;
            // A null format omits the timestamp; an empty string still produces the "%d{}"
            // pattern.
            if (LogTimeFormat == null)
            {
                layout = new PatternLayout("%-5p %m%n");
            }
            else
            {
                layout = new PatternLayout("%d{" + LogTimeFormat + "} %-5p %m%n");
            }

            appender.Layout = layout;

            layout.ActivateOptions();
            // Layout and appender must be activated after all properties are set, or the settings
            // take no effect.
            appender.ActivateOptions();

            return appender;
        }

        /// <summary>
        /// 로그를 정지합니다.
        /// </summary>
        /// <param name="log">로그</param>
        public static void StopLogger(ILog log)
        {
            if (log == null) return;
            ((log4net.Repository.Hierarchy.Logger)log.Logger).RemoveAllAppenders();
        }
    }
}
