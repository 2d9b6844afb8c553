/*
 * Extends the log4net rolling file appender so that each time it opens a log file, it also deletes
 * old files in the log directory. A file is deleted when its name starts with the log file name
 * and its last write time is more than MaxDaysRollBackups days ago. The File setter records the
 * directory and name that this cleanup searches. The deletions run on a thread-pool thread, so
 * opening a file does not wait for them.
 */
using System;
using System.IO;
using System.Threading;

namespace SELTEVIA.MelsecQ.Log
{
    /// <summary>
    /// A log appender that deletes its own log files older than MaxDaysRollBackups days each time a
    /// log file is opened.
    /// </summary>
    public class RollingFileAppender : log4net.Appender.RollingFileAppender
    {
        private string _logDir;
        private string _logName;
        /// <summary>
        /// Age limit in days, where zero or a negative value turns cleanup off. Because it is a
        /// double, fractions work: 0.5 removes files untouched for more than 12 hours.
        /// </summary>
        private double _maxDaysRollBackups;
        public double MaxDaysRollBackups 
        { 
            get 
            { 
                return _maxDaysRollBackups; 
            }
            set 
            { 
                _maxDaysRollBackups = value; 
            }
        }

        /// <summary>
        /// Pause in milliseconds before each deletion; zero or less means no pause.
        /// </summary>
        public int DeleteDelayTime { get; set; }

        public override string File
        {
            get
            {
                return base.File;
            }
            set
            {
                base.File = value;

                // The directory is taken from the file path; only files named after the log file
                // in it are checked.
                _logDir = System.IO.Path.GetDirectoryName(base.File);
                _logName = System.IO.Path.GetFileName(base.File);
            }
        }

        //开启日志文件时同时清理备份日志文件
        protected override void OpenFile(string fileName, bool append)
        {
            base.OpenFile(fileName, append);

            // Cleanup runs after the base open, once for every file the base appender opens.
            DoDelete();
        }

        //清理过期日志文件
        private void DoDelete()
        {
            try
            {
                if (_maxDaysRollBackups > 0 && !string.IsNullOrEmpty(_logDir))
                {
                    // The matching file list is taken on the calling thread, while the age checks
                    // and deletions happen later on a pool thread. Exceptions at either stage are
                    // swallowed, so a failed cleanup never interrupts logging.
                    string[] files = Directory.GetFiles(_logDir, _logName + "*");
                    if (files != null)
                    {
                        ThreadPool.QueueUserWorkItem((o) =>
                        {
                            try
                            {
                                var now = DateTime.Now;

                                foreach (var item in files)
                                {
                                    var lastWriteTime = System.IO.File.GetLastWriteTime(item);
                                    // Example: with a limit of 7 and a file last written 10 days
                                    // ago, now is past the write time plus 7 days, so the file is
                                    // deleted.
                                    if (now > lastWriteTime.AddDays(_maxDaysRollBackups))
                                    {
                                        if (DeleteDelayTime > 0) { Thread.Sleep(DeleteDelayTime); }

                                        DeleteFile(item);
                                    }
                                }
                            }
                            catch (Exception) { }
                        });
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
