using System;
using System.IO;
using System.Threading.Tasks;

namespace BRILELIN.Framework.Log
{
    /// <summary>
    /// Each time a log file is opened, this also deletes its own files in the log folder whose last
    /// write is older than MaxDaysRollBackups days.
    /// </summary>
    class RollingFileAppender : log4net.Appender.RollingFileAppender
    {
        string m_logDir;
        string m_logName;
        double m_maxDaysRollBackups;

        DateTime m_Date = DateTime.MinValue;

        public double MaxDaysRollBackups
        {
            get { return m_maxDaysRollBackups; }
            set { m_maxDaysRollBackups = value; }
        }

        public override string File
        {
            get { return base.File; }
            set
            {
                base.File = value;
                this.m_logDir = System.IO.Path.GetDirectoryName(this.File);
                this.m_logName = System.IO.Path.GetFileName(this.File);
            }
        }

        protected override void OpenFile(string fileName, bool append)
        {
            // Open and cleanup errors are swallowed so that logging problems never reach the
            // caller.
            try
            {
                base.OpenFile(fileName, append);
                DoDelete();
            }
            catch(Exception) {}
        }

        private void DoDelete()
        {
            try
            {
                m_Date = DateTime.Now;
                // A value of 0 or less turns deletion off. The check covers only this appender's
                // files in the folder.
                if (m_maxDaysRollBackups > 0 && m_logDir != null && m_logDir.Length > 0)
                {
                    var files = Directory.GetFiles( m_logDir, m_logName + "*" );

                    if (files != null)
                        Task.Factory.StartNew(() =>
                        {
                            foreach (var file in files)
                            {
                                var lastModify = System.IO.File.GetLastWriteTime(file);

                                // With 7 days, a file last written 7.5 days before the open is
                                // deleted, and one written 6 days before is kept.
                                if (m_Date > lastModify.AddDays(m_maxDaysRollBackups))
                                {
                                    DeleteFile(file);
                                }
                            }
                        });
                }
            }
            catch (Exception) { }
        }
    }
}
