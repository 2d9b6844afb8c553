using System;
using System.IO;
using System.Timers;
using System.Runtime.CompilerServices;

namespace SELTEVIA.Hsms.Logs
{
    [Serializable]
    class LogRemover
    {
        string _logPath;
        int _logBackupDays;
        Timer _timer;

        public LogRemover()
        {
        }

        /// <summary>
        /// 로그 파일을 제거하기 위한 초기값을 등록합니다.
        /// </summary>
        /// <param name="logParameters">초기값</param>
        public void Initialize(LogParameters logParameters)
        {
            try
            {
                _logPath = logParameters.Path;
                _logBackupDays = logParameters.BackupDays;

                _timer = new Timer(60000);
                _timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 타이머 작동을 시작합니다.
        /// </summary>
        public void Start()
        {
            _timer.Start();
        }

        /// <summary>
        /// 타이머 작동을 종료합니다.
        /// </summary>
        public void Stop()
        {
            _timer.Stop();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // 1시간마다만 체크
                if (DateTime.Now.Minute != 0) return;

                if (!String.IsNullOrEmpty(_logPath))
                {
                    // Cutoff example: with 30 backup days at 10:00 on the 31st, files last written
                    // before 10:00 on the 1st are deleted.
                    DateTime dt = DateTime.Now.AddDays(-1 * _logBackupDays);
                    // Only the top level of the folder is scanned, and only the driver's log files
                    // in it (Secs2.log_..., Hsms.log_..., Debug.log_...) are candidates.
                    string[] list = Directory.GetFiles(_logPath, "*.log_*");
                    foreach (var file in list)
                    {
                        if (File.GetLastWriteTime(file) < dt)
                        {
                            File.Delete(file);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
