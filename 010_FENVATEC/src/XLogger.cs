/*
 * A log4net front end that writes through the log4net logger named by Name and can also copy each
 * line into a WinForms text box. The level methods reach WriteLine, which walks the stack to the
 * first frame outside XLogger so that the caller's class and method are logged. The core WriteLine
 * then applies the type filter, formats the line, sets the name, class and method MDC keys, and
 * writes to log4net and the control only when that level is enabled. Appenders must be added, or
 * ConfigureAndWatch called, before messages appear. The static Instance is the default logger, and
 * it also records this class's own setup failures.
 */
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FENVATEC {
	public class XLogger {
		/// <summary>
		/// 전역 로그
		/// </summary>
		public static XLogger Instance { get; set; } = new XLogger();

		#region MDCKey
		/// <summary>
		/// Lowercased, these names become the MDC keys "logger", "name", "class" and "method".
		/// WriteLine sets only the last three, while ClearMDC blanks all four.
		/// </summary>
		private enum eMDCKey {
			Logger,
			Name,
			Class,
			Method,
		}
		#endregion

		#region XLogLevel
		/// <summary>
		/// None reaches the default branch of WriteLine's switch, so nothing is written but the
		/// formatted text is still returned.
		/// </summary>
		public enum eXLogLevel {
			None,
			Debug,
			Info,
			Warn,
			Error,
			Fatal,
		}
		#endregion

		/// <summary>
		/// 로그 객체를 반환한다.
		/// </summary>
		public log4net.Repository.Hierarchy.Logger Logger {
			// Resolved again on every access from the current Name, so changing Name redirects all
			// later appender calls.
			get { return GetLogger(); }
		}

		/// <summary>
		/// 조건 클래스 형식
		/// </summary>
		public List<System.Type> FilterTypes {
			get { return m_FilterTypes; }
		}
		/// <summary>
		/// While the list is empty, every declaring type is logged. Once it has entries, calls from
		/// any other type return an empty string and write nothing.
		/// </summary>
		private List<System.Type> m_FilterTypes = new List<System.Type>();

		/// <summary>
		/// 로그명
		/// </summary>
		public string Name { get; set; } = string.Empty;
		/// <summary>
		/// 연결된 UI 컨트롤 (주로 TextBox류 or RichTextBox류)
		/// </summary>
		public TextBoxBase Control { get; set; } = null;
		/// <summary>
		/// The placeholders are {0} time, {1} upper-case level, {2} logger name, {3} full class
		/// name, {4} method and {5} message. {6} is the short class name, which is passed in but
		/// not used by the default pattern.
		/// </summary>
		public string ControlPatternLayout { get; set; } = @"[{0}] {1} {2} {3}.{4}() {5}";
		/// <summary>
		/// 파일 삭제 날짜
		/// </summary>
		public DateTime LastDeletedDateTime { get; set; } = DateTime.MinValue;
		public Color ForeColor { get; set; } = SystemColors.ControlText;

		/// <summary>
		/// 생성자
		/// </summary>
		public XLogger() { }

		/// <summary>
		/// 생성자
		/// </summary>
		public XLogger(string name) {
			Name = name;
		}

		/// <summary>
		/// 롤링 파일 로그 추가
		/// </summary>
		/// <param name="path">경로</param>
		/// <param name="pattern">로그 패턴</param>
		public IAppender AddRollingFileAppender(string path, string pattern) {
			// Uses this instance's Name as both the appender name and the file prefix. Failures
			// are logged through Instance instead of being thrown, so a non-null appender does not
			// prove it was attached.
			FileAppender appender = null;
			try {
				var name = this.Name;

				appender = CreateRollingFileAppender(name, path, pattern);

				this.AddAppender(appender);
			} catch (Exception e) { Instance.Fatal(e); }

			return appender;
		}

		/// <summary>
		/// 롤링 파일 로그 추가
		/// </summary>
		/// <param name="name">로그명</param>
		/// <param name="file">파일명</param>
		/// <param name="pattern">로그 패턴</param>
		public void AddRollingFileAppender(string name, string file, string pattern) {
			try {
				var logger = this.Logger;
				var appender = CreateRollingFileAppender(name, file, pattern);

				this.AddAppender(appender);
			} catch (Exception e) { Instance.Fatal(e); }
		}

		/// <summary>
		/// 롤링 파일 로그 추가
		/// </summary>
		public void AddRollingFileAppender(XLogger srcXLogger, int index = 0) {
			// Attaches the same appender object that another XLogger uses. An index past the end
			// returns quietly, so index 0 on a logger with no appenders does nothing.
			try {
				var srcLogger = srcXLogger.Logger;

				if (srcLogger.Appenders.Count <= index) return;

				var appender = srcLogger.Appenders[index];

				this.AddAppender(appender);
			} catch (Exception e) { Instance.Fatal(e); }
		}

		/// <summary>
		/// 롤링 파일 로그 생성
		/// </summary>
		public static RollingFileAppender CreateRollingFileAppender(string name, string path,  string pattern) {
			// Because path is concatenated directly, it must end with a directory separator. With
			// path "logs\" and name "App", the files are logs\App_ followed by the yyyyMMddHH
			// stamp and .log, giving one file per hour. MinimalLock opens the file only for each
			// write.
			RollingFileAppender appender = new RollingFileAppender();

			try {
				appender.Name = name;
				appender.File = path + name + "_";
				appender.DatePattern = @"yyyyMMddHH'.log'";

				appender.MaximumFileSize = "10MB";

				appender.StaticLogFileName = false;

				appender.AppendToFile = true;

				// log 파일 저장 시 확장을 추가
				// log4net 1.2.11에 추가되었으므로 이전 버전은 사용 비추천
				appender.PreserveLogFileNameExtension = true;

				appender.RollingStyle = RollingFileAppender.RollingMode.Date;

				appender.LockingModel = new FileAppender.MinimalLock();

				PatternLayout layout = new PatternLayout();
				layout.ConversionPattern = pattern;

				layout.ActivateOptions();

				appender.Layout = layout;

				appender.ActivateOptions();
			} catch (Exception e) { Instance.Fatal(e); }

			return appender;
		}

		/// <summary>
		/// log4net 추가 객체
		/// </summary>
		public static void AddProperties(string name, string value) {
			// GlobalContext is shared by every logger in the process. GetProperties returns null
			// for a missing key or a value that is not a string.
			log4net.GlobalContext.Properties[name] = value;
		}

		/// <summary>
		/// log4net 추가 객체
		/// </summary>
		public static string GetProperties(string name) {
			return log4net.GlobalContext.Properties[name] as string;
		}

		/// <summary>
		/// XML 설정 파일 로드 및 변경 모니터링
		/// </summary>
		/// <param name="file">XML 설정 파일</param>
		public static void ConfigureAndWatch(FileInfo file) {
			// A file that is known not to exist is skipped without changing the configuration.
			if (file?.Exists == false) return;

			log4net.Config.XmlConfigurator.ConfigureAndWatch(file);
		}

		/// <summary>
		/// 로그 객체 반환
		/// </summary>
		private log4net.Repository.Hierarchy.Logger GetLogger(string name = "") {
			if (string.IsNullOrEmpty(name)) name = this.Name;

			var log4netLogger = LogManager.GetLogger(name);
			var logger = log4netLogger.Logger as log4net.Repository.Hierarchy.Logger;

			return logger;
		}

		/// <summary>
		/// 로그 추가 시 같은 이름의 로그가 있으면 기존 로그를 제거 후 추가
		/// </summary>
		public void AddAppender(IAppender appender) {
			// An existing appender with the same name is removed and closed first, so adding it
			// again releases the old file instead of writing twice.
			try {
				var logger = this.Logger;

				FileAppender fileAppender = null;
				IAppender removeAppender = null;
				foreach (var item in logger.Appenders) {
					if (item.Name == appender.Name) {
						removeAppender = item;
						break;
					}
				}

				if (removeAppender != null) {
					fileAppender = removeAppender as FileAppender;
					logger.RemoveAppender(removeAppender).Close();
				}

				fileAppender = appender as FileAppender;

				logger.AddAppender(appender);
				// A repository that is not marked configured enables no level, so nothing would be written.
				logger.Repository.Configured = true;
			} catch (Exception e) { Instance.Fatal(e); }
		}

		/// <summary>
		/// 모든 로그 제거
		/// </summary>
		public void ClearAppender() {
			// Copies the appenders to a list first so that removal does not change the collection
			// being enumerated.
			var logger = this.Logger;

			var removeAppenders = new List<IAppender>();
			foreach (var a in logger.Appenders) removeAppenders.Add(a);

			foreach (var a in removeAppenders) logger.RemoveAppender(a).Close();
		}

		/// <summary>
		/// MDC Key/Value 추가
		/// </summary>
		private void SetMDC(eMDCKey mdcKey, string value) {
			// Errors from MDC are ignored so that logging continues without context values.
			try {
				log4net.MDC.Set(mdcKey.ToString().ToLower(), value);
			} catch {
			}
		}
		private void SetMDC(string mdcKey, string value) {
			try {
				log4net.MDC.Set(mdcKey.ToLower(), value);
			} catch {
			}
		}

		private void ClearMDC() {
			var names = Enum.GetNames(typeof(eMDCKey));
			foreach (var name in names) SetMDC(name, string.Empty);
		}

		/// <summary>
		/// 로그 기록에 포함될 클래스 등록
		/// </summary>
		public void AddFilterType(params System.Type[] types) {
			// Duplicates are harmless because the filter only checks Contains.
			m_FilterTypes.AddRange(types);
		}

		/// <summary>
		/// 로그 기록에 포함될 클래스 초기화
		/// </summary>
		public void ClearFilterType() {
			m_FilterTypes.Clear();
		}

		/// <summary>
		/// Debug 로그
		/// </summary>
		public string Debug(object value = null, Color? color = null) {
			return WriteLine(eXLogLevel.Debug, value, color);
		}

		/// <summary>
		/// Debug 로그
		/// </summary>
		public string Debug(string message, Exception e, Color? color = null) {
			return WriteLine(eXLogLevel.Debug, message, e, color);
		}

		/// <summary>
		/// Info 로그
		/// </summary>
		public string Info(object value = null, Color? color = null) {
			return WriteLine(eXLogLevel.Info, value, color);
		}

		/// <summary>
		/// Info 로그
		/// </summary>
		public string Info(string message, Exception e, Color? color = null) {
			return WriteLine(eXLogLevel.Info, message, e, color);
		}

		/// <summary>
		/// Warning 로그
		/// </summary>
		public string Warn(object value = null, Color? color = null) {
			return WriteLine(eXLogLevel.Warn, value, color);
		}

		/// <summary>
		/// Warning 로그
		/// </summary>
		public string Warn(string message, Exception e, Color? color = null) {
			return WriteLine(eXLogLevel.Warn, message, e, color);
		}

		/// <summary>
		/// Error 로그
		/// </summary>
		public string Error(object value = null, Color? color = null) {
			return WriteLine(eXLogLevel.Error, value, color);
		}

		/// <summary>
		/// Error 로그
		/// </summary>
		public string Error(string message, Exception e, Color? color = null) {
			return WriteLine(eXLogLevel.Error, message, e, color);
		}

		/// <summary>
		/// Fatal 로그 (별도 MessageBox 출력)
		/// </summary>
		public string Fatal(object value, bool showMessageBox) {
			// The message box is shown even when Fatal is disabled, because the returned text is
			// formatted before the level check. It blocks the calling thread until the user closes
			// it.
			var message = WriteLine(eXLogLevel.Fatal, value);
			if (showMessageBox) MessageBox.Show(message, "Fatal", MessageBoxButtons.OK, MessageBoxIcon.Error);

			return message;
		}

		public string Fatal(object value = null, Color? color = null) {
			var message = WriteLine(eXLogLevel.Fatal, value, color);

			return message;
		}

		public string Fatal(string message, Exception e, Color? color = null) {
			var msg = WriteLine(eXLogLevel.Fatal, message, e, color);

			return msg;
		}

		private string xFatal(object value = null, bool showMessageBox = false, Color? color = null) {
			var message = WriteLine(eXLogLevel.Fatal, value, color);
			if (showMessageBox) MessageBox.Show(message, "Fatal", MessageBoxButtons.OK, MessageBoxIcon.Error);

			return message;
		}

		private string xFatal(string message, Exception e, bool showMessageBox = false, Color? color = null) {
			var msg = WriteLine(eXLogLevel.Fatal, message, e, color);
			if (showMessageBox) MessageBox.Show(msg, "Fatal", MessageBoxButtons.OK, MessageBoxIcon.Error);

			return msg;
		}

		/// <summary>
		/// Frame 0 is this method, so the first frame whose declaring type is not XLogger is the
		/// code that called the logging API. If no such frame is found, or an error occurs, frame 2
		/// is used.
		/// </summary>
		private StackFrame GetStackFrame(StackTrace trace) {
			try {
				foreach (var frame in trace.GetFrames()) {
					var method = frame.GetMethod();
					if (method.DeclaringType != typeof(XLogger)) return frame;
				}

				// XLogger 클래스가 없으면 WriteLine(eXLogLevel level, object value = null, Color? color = null) 함수를 호출한 Stack을 반환
				return trace.GetFrame(2);
			} catch (Exception e) {
				Trace.WriteLine(e.Message);
				return trace.GetFrame(2);
			}
		}
		/// <summary>
		/// An Exception value is logged with an empty message and its details attached. Any other
		/// value is logged by its ToString, and null gives an empty message.
		/// </summary>
		public string WriteLine(XLogger.eXLogLevel level, object value = null, Color? color = null) {
			try {
				var callStack = new StackTrace();
				var frame = GetStackFrame(callStack);
				var method = frame.GetMethod();

				Exception e = null;
				var message = string.Empty;

				if (value != null) {
					if (value is Exception) {
						e = value as Exception;
					} else {
						message = value.ToString();
					}
				}

				return WriteLine(level, message, method, e, color);
			} catch (Exception e) {
				Trace.WriteLine(e.Message);
				return e.Message;
			}
		}

		public string WriteLine(XLogger.eXLogLevel level, string message, Exception e, Color? color = null) {
			try {
				var callStack = new StackTrace();
				var frame = GetStackFrame(callStack);
				var method = frame.GetMethod();

				var msg = string.Empty;

				msg = message;

				return WriteLine(level, msg, method, e, color);
			} catch (Exception ex) {
				Trace.WriteLine(ex.Message);
				return ex.Message;
			}
		}

		/// <summary>
		/// Returns the formatted text, including exception details, even when the level is
		/// disabled. It returns an empty string when the type filter rejects the caller, and the
		/// exception text if this method itself fails.
		/// </summary>
		public string WriteLine(XLogger.eXLogLevel level, string message, MethodBase method, Exception e = null, Color? color = null) {
			string writeMessage = string.Empty;

			try {
				var name = this.Name;
				var dateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
				var className = string.Empty;
				var callClassName = string.Empty;
				var methodName = string.Empty;

				var writeMsg = string.Empty;
				var xilMessage = string.Empty;

				var log4netLogger = LogManager.GetLogger(name);

				// 이전에 출력된 클래스 정보가 남아 있을 수 있으니 초기화한다.
				ClearMDC();

				// method 정보가 없으면 오류가 발생한 WriteLine(XLogger.eXLogLevel level, object value = null, Color? color = null)함수가  호출된 정보를 구한다.
				if (method == null) {
					// Frame 1 is the direct caller of this overload.
					var callStack = new System.Diagnostics.StackTrace();
					var callStackFrame = callStack.GetFrame(1);
					method = callStackFrame.GetMethod();
				}

				if (method != null && method.DeclaringType != null) {
					if (m_FilterTypes.Count > 0 && !m_FilterTypes.Contains(method.DeclaringType)) return writeMessage;

					className = method.DeclaringType.FullName;
					callClassName = method.DeclaringType.Name;
					methodName = method.Name;

				}
				// Only one trailing newline is removed, so "a\r\n" becomes "a" on Windows, which
				// stops the control and file from showing blank lines.
				if(message.EndsWith(Environment.NewLine)) message = message.Remove( message.Length - Environment.NewLine.Length);
				xilMessage = message;

				writeMsg = string.Format(ControlPatternLayout, dateTime, level.ToString().ToUpper(), name, className, methodName, message, callClassName);

				// The MDC is set just before log4net runs, so any layout that reads these keys
				// sees the caller's class and method rather than XLogger's.
				SetMDC(eMDCKey.Name, name);
				SetMDC(eMDCKey.Class, className);
				SetMDC(eMDCKey.Method, methodName);

				// UI 컨트롤에 표시할 메시지에는 Exception 정보를 추가한다.
				writeMessage = writeMsg + (e == null ? "" : Environment.NewLine + e.ToString());

				// The level check gates both the file output and the control output together.
				switch (level) {
					case XLogger.eXLogLevel.Debug:
						if (log4netLogger.IsDebugEnabled) {
							log4netLogger.Debug(xilMessage, e);
							WriteControl(writeMessage, color);
						}
						break;
					case XLogger.eXLogLevel.Info:
						if (log4netLogger.IsInfoEnabled) {
							log4netLogger.Info(xilMessage, e);
							WriteControl(writeMessage, color);
						}
						break;
					case XLogger.eXLogLevel.Warn:
						if (log4netLogger.IsWarnEnabled) {
							log4netLogger.Warn(xilMessage, e);
							WriteControl(writeMessage, color);
						}
						break;
					case XLogger.eXLogLevel.Error:
						if (log4netLogger.IsErrorEnabled) {
							log4netLogger.Error(xilMessage, e);
							WriteControl(writeMessage, color);
						}
						break;
					case XLogger.eXLogLevel.Fatal:
						if (log4netLogger.IsFatalEnabled) {
							log4netLogger.Fatal(xilMessage, e);
							WriteControl(writeMessage, color);
						}
						break;
					default:
						break;
				}

				return writeMessage;
			} catch (Exception ex) {
				Trace.WriteLine(ex.ToString());
				return ex.ToString();
			}
		}

		/// <summary>
		/// 메시지를 Control 인터페이스에 출력
		/// </summary>
		private void WriteControl(string message, Color? color = null) {
			try {
				if (this.Control == null) return;
				// Passing Color.Transparent as the color writes only to log4net and keeps the line
				// out of the text box.
				if (color.Equals(Color.Transparent)) return;

				// Marshals the call to the UI thread. Invoke is synchronous, so the logging thread
				// waits until the text has been appended.
				if (this.Control.InvokeRequired) {
					this.Control.Invoke(new MethodInvoker(delegate () {
						WriteControl(message, color);
					}));
					return;
				}

				Application.DoEvents();

				// 일정량 이상의 텍스트가 Control에 입력되면 메모리 문제가 발생할 수 있으므로 제거한다.
				if (this.Control.MaxLength <= (this.Control.TextLength + message.Length)) {
					this.Control.Text = this.Control.Text.Substring(message.Length);
				}

				var controlForeColor = Control.ForeColor;
				// Only a control of exactly the RichTextBox type is coloured. Its current
				// SelectionColor is saved and then restored after the append, so the next line
				// starts with the previous colour.
				if (Control.GetType() == typeof(RichTextBox) && color.HasValue) {
					var richTextBox = (RichTextBox)Control;
					controlForeColor = richTextBox.SelectionColor;
					richTextBox.SelectionColor = color.Value;
				}

				this.Control.AppendText(message + Environment.NewLine);

				// Moves the caret to the end so that the newest line scrolls into view.
				this.Control.SelectionStart = this.Control.TextLength;
				this.Control.ScrollToCaret();

				if (Control.GetType() == typeof(RichTextBox)) {
					var richTextBox = (RichTextBox)Control;
					richTextBox.SelectionColor = controlForeColor;
				}
			} catch (Exception e) {
				Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// 최소 로그 레벨 설정
		/// </summary>
		public void SetLevel(Level level) {
			// Lowering the repository threshold to DEBUG leaves the logger's own Level as the only
			// filter. After SetLevel(Level.Warn), Debug and Info are disabled and Warn and above
			// are written.
			var logger = this.Logger;

			logger.Repository.Threshold = logger.Repository.LevelMap["DEBUG"];
			logger.Level = level;
		}

		/// <summary>
		/// 오래된 로그 파일 삭제
		/// </summary>
		public void DeleteRollingFiles(int interval = 30) {
			try {
				// Runs at most once per interval minutes. Because LastDeletedDateTime starts at
				// MinValue, the first call always runs. The timestamp is stamped before the work,
				// so a failed pass is not retried until the next interval.
				if (DateTime.Now.Subtract(this.LastDeletedDateTime).TotalMinutes < interval) return;
				this.LastDeletedDateTime = DateTime.Now;

				// Only the first repository is scanned, and only its rolling appenders that use
				// Date mode.
				var repo = log4net.LogManager.GetAllRepositories().FirstOrDefault();
				if (repo == null) return;

				var appenders = repo.GetAppenders();

				foreach (var appender in appenders) {
					RollingFileAppender rollingAppender = appender as RollingFileAppender;
					FileAppender fileAppender = appender as FileAppender;
					if (rollingAppender != null) {
						// MaxSizeRollBackups is used here as the age limit in days, and values
						// below 1 turn deletion off for that appender.
						int MaxRoll = rollingAppender.MaxSizeRollBackups;
						if (MaxRoll < 1) {
							continue;
						} else {
							var rollingMode = rollingAppender.RollingStyle;
							if (rollingMode == RollingFileAppender.RollingMode.Date) {
								var basePath = Path.GetDirectoryName(rollingAppender.File);
								DirectoryInfo di = new DirectoryInfo(basePath);

								var ext = System.IO.Path.GetExtension(rollingAppender.File);
								// The search pattern is * plus the extension of File, so a File
								// with no extension matches every file in its directory.
								var pattern = "*" + ext;

								// Deletes files whose creation time is more than MaxRoll days in
								// the past, oldest first.
								var files = di.GetFiles(pattern)
									.Where(x => DateTime.Now.Subtract(x.CreationTime).TotalDays > MaxRoll)
									.OrderBy(x => x.CreationTime)
									.ToList();

								foreach (var f in files) {
									Trace.WriteLine("Delete " + f.FullName);
									f.Delete();
								}
							}
						}
					}
				}
			} catch (Exception e) {
				Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// 문자열에서 ' 표시 사이의 문자들을 * 표시로 연결하여 반환
		/// </summary>
		private string GetDatePatten(string name) {
			// Joins the text between each pair of quotes with *, so "a'x'b'y'" gives "x*y" and
			// "yyyyMMddHH'.log'" gives ".log".
			var builder = new StringBuilder();

			var matches = Regex.Matches(name, @"'([^']*)'");
			for (int i = 0; i < matches.Count; i++) {
				builder.Append(matches[i].Groups[1].Value);
				if (i + 1 < matches.Count) builder.Append("*");
			}

			return builder.ToString();
		}

		/// <summary>
		/// 호출 Stack
		/// </summary>
		public static string GetCallStack() {
			// Writes one Type.Method line per frame, starting with GetCallStack itself. A frame
			// with no declaring type prints as ".Method".
			StringBuilder msg = new StringBuilder();
			try {
				StackTrace trace = new StackTrace();
				for (int i = 0; i < trace.FrameCount; i++) {
					StackFrame stackFrame = trace.GetFrame(i);
					var method = stackFrame.GetMethod();
					msg.AppendLine(method?.DeclaringType?.Name + "." + method.Name);
				}
			} catch (Exception e) {
				Console.WriteLine(e.ToString());
			}

			return msg.ToString();
		}
	}
}
