using System;

namespace SELTEVIA.MelsecQ.Log
{
    /// <summary>
    /// The rolling-file loggers are made by SELTEVIA.Hsms.Logs.LogManager; each result is wrapped
    /// in this project's Logger.
    /// </summary>
    static class LogManager
    {
        public static ILog GetNewLogger(string name, string directoryName, string fileName, bool isHourly, double maxDays, string logTimeFormat)
        {
            return new Logger(SELTEVIA.Hsms.Logs.LogManager.GetNewLogger(name, directoryName, fileName, isHourly, maxDays, logTimeFormat));
        }

        public static ILog GetLogger(string name, bool useLog4netConfig)
        {
            return new Logger(SELTEVIA.Hsms.Logs.LogManager.GetLogger(name, useLog4netConfig));
        }
    }
}
