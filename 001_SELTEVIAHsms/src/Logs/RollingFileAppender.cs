/*
 * Makes each log file open trigger age-based cleanup. The File setter caches the folder and base
 * name. OpenFile opens through the base class and then calls DoDelete. DoDelete lists matching
 * files on the calling thread and removes stale ones on a thread-pool worker, which reads
 * MaxDaysRollBackups and DeleteDelayTime when it runs.
 */
namespace SELTEVIA.Hsms.Logs
{
    #region using

    using System;
    using System.IO;
    using System.Threading;

    #endregion

    /// <summary>
    /// A log4net rolling appender that, each time a file is opened, also deletes its own files in the
    /// log directory whose last write time is older than MaxDaysRollBackups days.
    /// </summary>
    internal class RollingFileAppender : log4net.Appender.RollingFileAppender
    {
        private string _logDir;
        private string _logName;
        private double _maxDaysRollBackups;

        public double MaxDaysRollBackups
        {
            get { return _maxDaysRollBackups; }
            set { _maxDaysRollBackups = value; }
        }

        public int DeleteDelayTime
        {
            get;
            set;
        }

        public override string File
        {
            get
            {
                return base.File;
            }
            set
            {
                base.File = value;
                // DoDelete needs these two values. If File is never set, the directory stays null
                // and DoDelete does nothing.
                _logDir = Path.GetDirectoryName(base.File);
                _logName = Path.GetFileName(base.File);
            }
        }

        protected override void OpenFile(string fileName, bool append)
        {
            try
            {
                // Cleanup runs only after the base open returns. An exception from either step is
                // swallowed and never reaches the logging caller.
                base.OpenFile(fileName, append);
                DoDelete();
            }
            catch
            {
            }
        }

        private void DoDelete()
        {
            try
            {
                // A value of zero or less turns cleanup off. For example, with 7, a file last
                // written 8 days ago is deleted and one written 6 days ago stays.
                if (this._maxDaysRollBackups > 0 && !string.IsNullOrEmpty(this._logDir))
                {
                    // Only files named after the log file are candidates, so other files there
                    // stay.
                    string[] files = Directory.GetFiles(this._logDir, this._logName + "*");
                    if (files != null)
                    {
                        // The file list is taken now, but the age checks and deletes run later on
                        // a pool thread, so OpenFile does not wait for them.
                        ThreadPool.QueueUserWorkItem((o) =>
                            {
                                try
                                {
                                    DateTime now = DateTime.Now;
                                    foreach (string file in files)
                                    {
                                        DateTime writeTime = System.IO.File.GetLastWriteTime(file);
                                        // This compares in local time. Because the limit is a
                                        // double, fractional days work: 0.5 means twelve hours.
                                        if (now > writeTime.AddDays(this._maxDaysRollBackups))
                                        {
                                            if (DeleteDelayTime > 0)
                                            {
                                                // This pause comes before each deletion and is in
                                                // milliseconds, as Thread.Sleep takes them. A value
                                                // of zero or less means no pause.
                                                Thread.Sleep(DeleteDelayTime);
                                            }
                                            this.DeleteFile(file);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            });
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
