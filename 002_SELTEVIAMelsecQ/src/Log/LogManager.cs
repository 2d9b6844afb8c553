using System;

namespace SELTEVIA.MelsecQ.Log
{
    /// <summary>
    /// The rolling-file loggers are made by SELTEVIA.Hsms.Logs.LogManager (the Hsms assembly, where
    /// that class is not public); each result is wrapped in this project's Logger.
    /// </summary>
    static class LogManager
    {
        private static readonly Type hsmsLogManager = typeof(SELTEVIA.Hsms.HsmsDriver).Assembly.GetType("SELTEVIA.Hsms.Logs.LogManager", true);

        public static ILog GetNewLogger(string name, string directoryName, string fileName, bool isHourly, double maxDays, string logTimeFormat)
        {
            return call("GetNewLogger", new[] { typeof(string), typeof(string), typeof(string), typeof(bool), typeof(double), typeof(string) },
                name, directoryName, fileName, isHourly, maxDays, logTimeFormat);
        }

        public static ILog GetLogger(string name, bool useLog4netConfig)
        {
            return call("GetLogger", new[] { typeof(string), typeof(bool) }, name, useLog4netConfig);
        }

        private static ILog call(string method, Type[] types, params object[] args)
        {
            return new Logger((log4net.ILog)hsmsLogManager.GetMethod(method, types).Invoke(null, args));
        }
    }
}
