/*
 * Writes HSMS, SECS-II and debug text to three rolling log files through log4net without making
 * the caller wait for file I/O. Initialize creates the three loggers and reads which kinds are
 * enabled. Hsms and Secs2 format a message and push it onto one shared queue, while the Debug
 * methods push onto a second queue. Each queue is drained by a thread-pool worker, started when an
 * enqueue finds that queue's working flag clear; the worker dequeues in order and raises Log for
 * each HSMS or SECS-II entry. Terminate removes the file appenders once the queues report empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

using log4net;
using SELTEVIA.Hsms.Events;

namespace SELTEVIA.Hsms.Logs
{
    [Serializable]
    public class Logger
    {
        /// <summary>
        /// Raised on the worker thread after each SECS-II or HSMS line is written; exceptions from
        /// handlers are swallowed and do not stop the worker.
        /// </summary>
        public event EventHandler<LogEventArgs> Log;

        private ILog _secs2Logger;
        private ILog _hsmsLogger;
        private ILog _debugLogger;

        Queue _logQueue = new Queue();
        Queue _debugQueue = new Queue();

        /// <summary>
        /// Set while a worker is draining _logQueue; an enqueue that sees it set only adds its item
        /// and returns.
        /// </summary>
        private bool _isWorkingLog = false;
        private bool _isWorkingDebug = false;

        /// <summary>
        /// All three flags are false until Initialize runs, so log calls made before that are
        /// dropped.
        /// </summary>
        bool useDebugLog = false;
        bool useSecs2Log = false;
        bool useHsmsLog = false;

        public Logger()
        {
        }

        /// <summary>
        /// Logger 초기화
        /// </summary>
        /// <param name="config">설정</param>
        public void Initialize(Configuration config)
        {
            // These flags only gate the public log methods; all three file loggers are created
            // below either way.
            this.useDebugLog = config.DebugLogParameters.Enabled;
            this.useSecs2Log = config.Secs2LogParameters.Enabled;
            this.useHsmsLog = config.HsmsLogParameters.Enabled;

            // LogManager appends a counter when this logger name is already registered and adds
            // "_" to the file path. The hourly pattern starts a new file each hour, with
            // BackupDays as the maximum retention.
            _secs2Logger = LogManager.GetNewLogger(
                config.Secs2LogParameters.Name + "_secs",
                config.Secs2LogParameters.Path,
                "Secs2.log",
                true,
                config.Secs2LogParameters.BackupDays,
                "[yyyy-MM-dd HH:mm:ss.fff]");

            _hsmsLogger = LogManager.GetNewLogger(
                config.HsmsLogParameters.Name + "_hsms",
                config.HsmsLogParameters.Path,
                "Hsms.log",
                true,
                config.HsmsLogParameters.BackupDays,
                "[yyyy-MM-dd HH:mm:ss.fff]");

            _debugLogger = LogManager.GetNewLogger(
                config.DebugLogParameters.Name + "_debug",
                config.DebugLogParameters.Path,
                "Debug.log",
                true,
                config.DebugLogParameters.BackupDays,
                "[yyyy-MM-dd HH:mm:ss.fff]");
        }

        /// <summary>
        /// Logger 종료
        /// </summary>
        public void Terminate()
        {
            // When entries are still queued, appenders are removed from a pool thread that polls
            // every 10 ms until the queue reports empty, so Terminate returns without waiting for
            // pending lines.
            if (_logQueue.Count > 0)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(delegate
                {
                    while (_logQueue.Count > 0)
                    {
                        System.Threading.Thread.Sleep(10);
                    }
                    LogManager.StopLogger(_secs2Logger);
                    LogManager.StopLogger(_hsmsLogger);
                });
            }
            else
            {
                LogManager.StopLogger(_secs2Logger);
                LogManager.StopLogger(_hsmsLogger);
            }

            if (_debugQueue.Count > 0)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(delegate
                {
                    while (_debugQueue.Count > 0)
                    {
                        System.Threading.Thread.Sleep(10);
                    }
                    LogManager.StopLogger(_debugLogger);
                });
                // Returning here skips the direct StopLogger call below, which would otherwise
                // detach the debug appender while entries remain queued.
                return;
            }

            LogManager.StopLogger(_debugLogger);
        }

        /// <summary>
        /// HSMS 로그 기록
        /// </summary>
        public void Hsms(LogType logType, string format, params object[] args)
        {
            if (!useHsmsLog) return;
            WriteLog(LogKind.HSMS, logType, format, args);
        }

        /// <summary>
        /// SECS2 메세지 로그 기록
        /// </summary>
        public void Secs2(LogType logType, string format, params object[] args)
        {
            if (!useSecs2Log) return;
            WriteLog(LogKind.SECS2, logType, format, args);
        }

        /// <summary>
        /// 로그 기록
        /// </summary>
        /// <param name="logKind"></param>
        /// <param name="logType"></param>
        /// <param name="format"></param>
        /// <param name="args"></param>
        private void WriteLog(LogKind logKind, LogType logType, string format, params object[] args)
        {
            try
            {
                lock (_logQueue)
                {
                    // Formatting happens on the caller's thread. A format string that does not
                    // match args throws, and the outer catch drops the message silently.
                    _logQueue.Enqueue(new _LogMessage(logKind, logType, String.Format(format, args)));
                    if (_isWorkingLog) return;
                }

                // Example: with three quick calls, the first finds the flag clear, sets it and
                // starts the worker. The second and third only enqueue, and the worker writes all
                // three before exiting.
                _isWorkingLog = true;

                try
                {
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        while (true)
                        {
                            try
                            {
                                _LogMessage log;

                                lock (_logQueue)
                                {
                                    if (_logQueue.Count == 0)
                                    {
                                        // The flag is cleared under the same lock as the empty
                                        // check, so an enqueue made after this point sees it clear
                                        // and starts a new worker.
                                        _isWorkingLog = false;
                                        break;
                                    }
                                    log = (_LogMessage)_logQueue.Dequeue();
                                }

                                // Writing happens outside the lock so callers can keep enqueuing
                                // while log4net does the file I/O.
                                _writeLog(log);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    });
                }
                catch
                {
                    // If the work item could not be queued, clearing the flag lets the next call
                    // try to start a worker again.
                    _isWorkingLog = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 로그 파일에 기록합니다.
        /// </summary>
        /// <param name="log">로그</param>
        private void _writeLog(_LogMessage log)
        {
            try
            {
                if (log.Kind == LogKind.SECS2)
                {
                    // ERROR goes to log4net Error and every other LogType goes to Info; LogKind
                    // values other than SECS2 and HSMS are not written.
                    if (log.Type == LogType.ERROR)
                        _secs2Logger.Error(log.Log);
                    else
                        _secs2Logger.Info(log.Log);

                    if (Log != null)
                        Log(this, new LogEventArgs(log.Kind, log.Type, log.Log));
                }
                else if (log.Kind == LogKind.HSMS)
                {
                    if (log.Type == LogType.ERROR)
                        _hsmsLogger.Error(log.Log);
                    else
                        _hsmsLogger.Info(log.Log);

                    if (Log != null)
                        Log(this, new LogEventArgs(log.Kind, log.Type, log.Log));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 디버그 로그
        /// </summary>
        /// <param name="log"></param>
        public void Debug(string log)
        {
            if (!useDebugLog) return;

            // The timestamp is captured here, at the call, and is prefixed to the text only when
            // the worker writes it.
            _DebugMessage dm = new _DebugMessage()
            {
                Time = DateTime.Now,
                Log = log,
                Exception = null
            };

            _addDebugQueue(dm);
        }

        /// <summary>
        /// 디버그 로그
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        public void DebugFormat(string format, params object[] args)
        {
            if (!useDebugLog) return;

            _DebugMessage dm = new _DebugMessage()
            {
                Time = DateTime.Now,
                Log = String.Format(format, args),
                Exception = null
            };

            _addDebugQueue(dm);
        }

        /// <summary>
        /// 디버그 예외
        /// </summary>
        /// <param name="log"></param>
        /// <param name="ex"></param>
        public void Debug(string log, Exception ex)
        {
            if (!useDebugLog) return;

            // With an exception attached, the worker writes at Error level and passes the
            // exception to log4net; otherwise it writes at Debug level.
            _DebugMessage dm = new _DebugMessage()
            {
                Time = DateTime.Now,
                Log = log,
                Exception = ex
            };

            _addDebugQueue(dm);
        }

        /// <summary>
        /// Uses the same flag-and-worker scheme as WriteLog, with _debugQueue and _isWorkingDebug.
        /// </summary>
        private void _addDebugQueue(_DebugMessage message)
        {
            try
            {
                lock (_debugQueue)
                {
                    _debugQueue.Enqueue(message);
                    if (_isWorkingDebug) return;
                }

                _isWorkingDebug = true;

                try
                {
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        while (true)
                        {
                            try
                            {
                                _DebugMessage log;

                                lock (_debugQueue)
                                {
                                    if (_debugQueue.Count == 0)
                                    {
                                        _isWorkingDebug = false;
                                        break;
                                    }
                                    log = (_DebugMessage)_debugQueue.Dequeue();
                                }

                                if (log.Exception == null)
                                {
                                    // The prefix uses the call time, and the layout set in
                                    // Initialize adds the write time, so each debug line carries
                                    // both.
                                    _debugLogger.Debug(log.Time.ToString("[yyyy-MM-dd HH:mm:ss.fff] ") + log.Log);
                                }
                                else
                                {
                                    _debugLogger.Error(log.Time.ToString("[yyyy-MM-dd HH:mm:ss.fff] ") + log.Log, log.Exception);
                                }
                            }
                            catch
                            {
                            }
                        }
                    });
                }
                catch
                {
                    _isWorkingDebug = false;
                }
            }
            catch
            {
            }
        }

        class _LogMessage
        {
            public _LogMessage(LogKind kind, LogType type, string log)
            {
                // The text embeds its own creation time and level name, so a written line reads as
                // follows: write time and level from the layout, then call time, level name, two
                // spaces and the text.
                this.Log = String.Format("{0} {1}  {2}", DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss.fff]"), type, log);
                this.Kind = kind;
                this.Type = type;
            }

            public LogKind Kind { get; private set; }
            public LogType Type { get; private set; }
            public string Log { get; private set; }
        }

        class _DebugMessage
        {
            public DateTime Time
            {
                get;
                set;
            }

            public string Log
            {
                get;
                set;
            }

            public Exception Exception
            {
                get;
                set;
            }
        }
    }
}
