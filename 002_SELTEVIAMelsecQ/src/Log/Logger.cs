/*
 * Wraps a log4net logger so that each logging call is either forwarded to it at once or queued as
 * an EventWorkerTask on a private WorkerQueue, depending on one flag. Every Debug, Error, Fatal,
 * Info and Warn overload follows the same shape: it checks _isAsynchronous, then either calls the
 * matching log4net method directly or adds a task whose delegate makes that same call with the
 * captured arguments. The level checks and ILogObj bypass the queue and always read the wrapped
 * logger directly. SetAsynchronous sets the flag that all later calls read, so it should run
 * before logging starts.
 */
using System;
using log4net;
using log4net.Core;

namespace SELTEVIA.MelsecQ.Log
{
	public class Logger : ILog {

		/// <summary>
		/// Created in the constructor for every Logger, even when asynchronous mode is never
		/// enabled; it receives tasks only while _isAsynchronous is true.
		/// </summary>
		WorkerQueue _queue;
		/// <summary>
		/// The constructor stores the wrapped logger without a null check, so a null here fails on
		/// the first logging or level call.
		/// </summary>
		log4net.ILog _log;
		/// <summary>
		/// False by default, so a new Logger logs synchronously until SetAsynchronous(true) is
		/// called.
		/// </summary>
		bool _isAsynchronous;

		public Logger(log4net.ILog log)
		{
			_log = log;
			_queue = new WorkerQueue("_logger");
		}

		/// <summary>
		/// Exposes the log4net ILogger behind the wrapper; the cast throws InvalidCastException if
		/// the supplied logger does not implement ILoggerWrapper.
		/// </summary>
		public object ILogObj
		{
			get { return ((ILoggerWrapper)_log).Logger; }
		}

		/// <summary>
		/// 초기화 전에 호출해야 한다.
		/// </summary>
		public void SetAsynchronous(bool enable)
		{
			// Only the flag changes; tasks already added to the queue are neither drained nor
			// discarded, and turning it off makes later calls log directly.
			_isAsynchronous = enable;
		}

		/// <summary>
		/// The level checks always read _log directly, even in asynchronous mode, so they reflect
		/// the log4net configuration at the moment of the check.
		/// </summary>
		public bool IsDebugEnabled { get => _log.IsDebugEnabled; }
		public bool IsErrorEnabled { get => _log.IsErrorEnabled; }
		public bool IsFatalEnabled { get => _log.IsFatalEnabled; }
		public bool IsInfoEnabled { get => _log.IsInfoEnabled; }
		public bool IsWarnEnabled { get => _log.IsWarnEnabled; }

		/// <summary>
		/// In asynchronous mode the lambda captures message by reference and ignores its three
		/// parameters; log4net renders the object only when the queued task runs, so a mutable
		/// message shows its state at that moment rather than at this call.
		/// </summary>
		public void Debug(object message)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.Debug(message)));
			else
				_log.Debug(message);
		}
		/// <summary>
		/// The exception travels with the message in the same log4net call, so its stack trace is
		/// written in either mode.
		/// </summary>
		public void Debug(object message, Exception exception)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.Debug(message, exception)));
			else
				_log.Debug(message, exception);
		}
		public void DebugFormat(string format, object arg0)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.DebugFormat(format, arg0)));
			else
				_log.DebugFormat(format, arg0);
		}
		/// <summary>
		/// The params array itself is captured, so changing its elements after this method returns
		/// can alter the text of an entry that is still queued.
		/// </summary>
		public void DebugFormat(string format, params object[] args)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.DebugFormat(format, args)));
			else
				_log.DebugFormat(format, args);
		}
		/// <summary>
		/// The provider is captured together with format and args and applied by log4net when the
		/// delegate runs, not when this method is called.
		/// </summary>
		public void DebugFormat(IFormatProvider provider, string format, params object[] args)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.DebugFormat(provider, format, args)));
			else
				_log.DebugFormat(provider, format, args);
		}
		public void DebugFormat(string format, object arg0, object arg1)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.DebugFormat(format, arg0, arg1)));
			else
				_log.DebugFormat(format, arg0, arg1);
		}
		public void DebugFormat(string format, object arg0, object arg1, object arg2)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.DebugFormat(format, arg0, arg1, arg2)));
			else
				_log.DebugFormat(format, arg0, arg1, arg2);
		}

		/// <summary>
		/// The Error, Fatal, Info and Warn overloads repeat the Debug pattern, differing only in
		/// which log4net method is called; the level filter is applied by log4net inside that call,
		/// so in asynchronous mode a disabled level still adds a task to the queue.
		/// </summary>
		public void Error(object message)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.Error(message)));
			else
				_log.Error(message);
		}
		public void Error(object message, Exception exception)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.Error(message, exception)));
			else
				_log.Error(message, exception);
		}
		public void ErrorFormat(string format, object arg0)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.ErrorFormat(format, arg0)));
			else
				_log.ErrorFormat(format, arg0);
		}
		public void ErrorFormat(string format, params object[] args)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.ErrorFormat(format, args)));
			else
				_log.ErrorFormat(format, args);
		}
		public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.ErrorFormat(provider, format, args)));
			else
				_log.ErrorFormat(provider, format, args);
		}
		public void ErrorFormat(string format, object arg0, object arg1)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.ErrorFormat(format, arg0, arg1)));
			else
				_log.ErrorFormat(format, arg0, arg1);
		}
		public void ErrorFormat(string format, object arg0, object arg1, object arg2)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.ErrorFormat(format, arg0, arg1, arg2)));
			else
				_log.ErrorFormat(format, arg0, arg1, arg2);
		}

		/// <summary>
		/// Nothing here waits for or flushes the queue, so in asynchronous mode a Fatal entry is
		/// written only when the WorkerQueue runs its task.
		/// </summary>
		public void Fatal(object message)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.Fatal(message)));
			else
				_log.Fatal(message);
		}
		public void Fatal(object message, Exception exception)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.Fatal(message, exception)));
			else
				_log.Fatal(message, exception);
		}
		public void FatalFormat(string format, object arg0)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.FatalFormat(format, arg0)));
			else
				_log.FatalFormat(format, arg0);
		}
		public void FatalFormat(string format, params object[] args)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.FatalFormat(format, args)));
			else
				_log.FatalFormat(format, args);
		}
		public void FatalFormat(IFormatProvider provider, string format, params object[] args)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.FatalFormat(provider, format, args)));
			else
				_log.FatalFormat(provider, format, args);
		}
		public void FatalFormat(string format, object arg0, object arg1)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.FatalFormat(format, arg0, arg1)));
			else
				_log.FatalFormat(format, arg0, arg1);
		}
		public void FatalFormat(string format, object arg0, object arg1, object arg2)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.FatalFormat(format, arg0, arg1, arg2)));
			else
				_log.FatalFormat(format, arg0, arg1, arg2);
		}

		public void Info(object message)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.Info(message)));
			else
				_log.Info(message);
		}
		public void Info(object message, Exception exception)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.Info(message, exception)));
			else
				_log.Info(message, exception);
		}
		public void InfoFormat(string format, object arg0)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.InfoFormat(format, arg0)));
			else
				_log.InfoFormat(format, arg0);
		}
		public void InfoFormat(string format, params object[] args)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.InfoFormat(format, args)));
			else
				_log.InfoFormat(format, args);
		}
		public void InfoFormat(IFormatProvider provider, string format, params object[] args)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.InfoFormat(provider, format, args)));
			else
				_log.InfoFormat(provider, format, args);
		}
		public void InfoFormat(string format, object arg0, object arg1)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.InfoFormat(format, arg0, arg1)));
			else
				_log.InfoFormat(format, arg0, arg1);
		}
		public void InfoFormat(string format, object arg0, object arg1, object arg2)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.InfoFormat(format, arg0, arg1, arg2)));
			else
				_log.InfoFormat(format, arg0, arg1, arg2);
		}

		public void Warn(object message)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.Warn(message)));
			else
				_log.Warn(message);
		}
		public void Warn(object message, Exception exception)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.Warn(message, exception)));
			else
				_log.Warn(message, exception);
		}
		public void WarnFormat(string format, object arg0)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.WarnFormat(format, arg0)));
			else
				_log.WarnFormat(format, arg0);
		}
		public void WarnFormat(string format, params object[] args)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.WarnFormat(format, args)));
			else
				_log.WarnFormat(format, args);
		}
		public void WarnFormat(IFormatProvider provider, string format, params object[] args)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.WarnFormat(provider, format, args)));
			else
				_log.WarnFormat(provider, format, args);
		}
		public void WarnFormat(string format, object arg0, object arg1)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.WarnFormat(format, arg0, arg1)));
			else
				_log.WarnFormat(format, arg0, arg1);
		}
		/// <summary>
		/// The three arguments are boxed into object parameters before capture, so value types are
		/// fixed at call time while reference types stay shared with the caller until the queued
		/// call formats them.
		/// </summary>
		public void WarnFormat(string format, object arg0, object arg1, object arg2)
		{
			if (_isAsynchronous)
				_queue.Add(new EventWorkerTask("logger", "", (a, b, c) => _log.WarnFormat(format, arg0, arg1, arg2)));
			else
				_log.WarnFormat(format, arg0, arg1, arg2);
		}
	}
}
