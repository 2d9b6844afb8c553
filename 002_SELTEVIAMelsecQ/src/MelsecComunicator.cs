/*
 * Wraps one McClient behind a facade that resolves tag names through McConfig and reads and writes
 * PLC bits and words. Its read, write and lookup methods return null on failure instead of
 * throwing, and reads and writes also log the failure. Initialize must run first: it builds the
 * client, sets up the static logger, loads the tag map and wires the client's events to the
 * private handlers. Start then connects, and Stop unhooks, terminates and drops the client. Log
 * lines and message updates reach subscribers through WorkerQueue tasks, while Connected and
 * Disconnected are raised directly.
 */
namespace SELTEVIA.MelsecQ
{
    using System;
    using System.Collections.Generic;
    using SELTEVIA.MelsecQ.Log;
    using SELTEVIA.MelsecQ.Melsec;
    using SELTEVIA.MelsecQ.Model;
    using SELTEVIA.MelsecQ.Utils;

    [Serializable]
    public class MelsecComunicator
	{

		// Events
		public event ConnectionChangeEventHandler Connected;
		public event ConnectionChangeEventHandler Disconnected;
		public event LogEventHandller LogEvent;
		public event McMessageUpdatedEventHandler McMessageChangedEvent;

		// Fields
		private WorkerQueue DebugLogQueue = new WorkerQueue("MelsecComunicatorDebugLogQueue");
		private WorkerQueue LogQueue = new WorkerQueue("MelsecComunicatorLogQueue");
		private WorkerQueue MessageQueue = new WorkerQueue("MessageQueue");
		/// <summary>
		/// Static, so one logger is shared by every instance, and onDebugLog tasks use it, so
		/// Initialize must set it before they run.
		/// </summary>
		private static ILog logger;
		private McClient mcClient;

		// Properties
		public string ConfigFileName { get; set; }
		public string IpAddress { get; set; }
		public int PortNo { get; set; }

		//Constructor
		public MelsecComunicator()
		{
		}

        // Methods
		private void Driver_LogEvent(eLogLevel level, String dateTime, String message, String log)
		{
			// The dateTime argument is not passed on, and the client's message text becomes the
			// MessageName of the new line.
			onLog(level, message, log, true);
		}

		private void driver_McMessageChangedEvent(McMessage mcMessage)
		{
			// The message's UseLog flag, which SetUseMessageLog changes, decides whether this line
			// is also raised as LogEvent; it always goes to the debug log.
			onLog(eLogLevel.INFO, "EVENT", mcMessage.ToLogString(true), mcMessage.UseLog);
			if ((McMessageChangedEvent != null))
			{
				// The subscriber check happens here, but the handler runs later as a MessageQueue
				// task, which gets the message as its state object.
				MessageQueue.Add(new EventWorkerTask(null, mcMessage, ((sender, obj, arg) =>
				{
					McMessageChangedEvent((McMessage)obj);
				})));
			}
		}

		private void driver_Connected(string info)
		{
			onLog(eLogLevel.INFO, "Connected", String.Format("ZaldaLix_PLC Connected {0}", info), true);
			if ((Connected != null))
			{
				Connected(info);
			}
		}

		private void driver_Disconnected(string info)
		{
			onLog(eLogLevel.INFO, "Disconnected", "ZaldaLix_PLC Disconnected", true);
			if ((Disconnected != null))
			{
				Disconnected(info);
			}
		}

        //
        //Start
        //
		public void Initialize(string configFileName, string logPath = ".\\Log", string address = "", string port = "")
		{
			try
			{
				mcClient = new McClient();
				// On the first call logger is null, so a new file logger is made under logPath;
				// later calls fetch the existing one by name and ignore logPath.
				logger = ((logger != null) ? LogManager.GetLogger("ZaldaLix_PLC", false) : LogManager.GetNewLogger("ZaldaLix_PLC", logPath, "ZaldaLix_PLC", true, 30.0, "[yyyy-MM-dd_HH:mm:ss.fff]"));
				onLog(eLogLevel.INFO, "Initialize", "Start", true);
				// The address and port arguments reach only this call; the client's own endpoint
				// is read back from Config.Instance below.
				PlcMap.Instance.InitConfig(configFileName, address, port);
				// Detaching before attaching leaves each handler attached exactly once.
				mcClient.Connected -= new SELTEVIA.MelsecQ.Model.ConnectionChangeEventHandler(driver_Connected);
				mcClient.Disconnected -= new SELTEVIA.MelsecQ.Model.ConnectionChangeEventHandler(driver_Disconnected);
				mcClient.McMessageChangedEvent -= new SELTEVIA.MelsecQ.Model.McMessageUpdatedEventHandler(driver_McMessageChangedEvent);
				mcClient.LogEvent -= new SELTEVIA.MelsecQ.Model.LogEventHandller(Driver_LogEvent);
				mcClient.Connected += new SELTEVIA.MelsecQ.Model.ConnectionChangeEventHandler(driver_Connected);
				mcClient.Disconnected += new SELTEVIA.MelsecQ.Model.ConnectionChangeEventHandler(driver_Disconnected);
				mcClient.McMessageChangedEvent += new SELTEVIA.MelsecQ.Model.McMessageUpdatedEventHandler(driver_McMessageChangedEvent);
				mcClient.LogEvent += new SELTEVIA.MelsecQ.Model.LogEventHandller(Driver_LogEvent);
				mcClient.IpAddress = Config.Instance.McTagConfig.IPAddress;
				// Int32.Parse throws on a non-numeric port string, which lands in the catch below
				// with the handlers already wired and the port unset.
				mcClient.PortNo = Int32.Parse(Config.Instance.McTagConfig.Port);
				onLog(eLogLevel.INFO, "Initialize", "Completed", true);
			}
			catch (Exception exception)
			{
				// Failures are logged, not rethrown, so callers learn of them only through
				// LogEvent or the log file.
				onLog(eLogLevel.ERROR, "Initialize Fail", exception.ToString(), true);
			}
		}

		private void onDebugLog(eLogLevel level, string message, string log)
		{
			// Each line is written as CreateTime,LogLevel,MessageName,Log, so a failed read gives
			// READ FAIL as the name followed by the exception text.
			DebugLogQueue.Add(new EventWorkerTask(null, new LogArgs(level, message, log), ((sender, obj, arg) =>
			{
				LogArgs logArgs = (LogArgs)obj;
				logger.Info(String.Format("{0},{1},{2},{3}", logArgs.CreateTime, logArgs.LogLevel, logArgs.MessageName, logArgs.Log));
			})));
		}

		/// <summary>
		/// The debug queue writes the line to the log file; with useLogEvent true it is also
		/// raised as LogEvent.
		/// </summary>
		private void onLog(eLogLevel level, string message, string log, bool useLogEvent = true)
		{
			onDebugLog(level, message, log);
			if (useLogEvent)
			{
				LogQueue.Add(new EventWorkerTask(null, new LogArgs(level, message, log), ((sender, obj, arg) =>
				{
					LogArgs logArgs = (LogArgs)obj;
					if ((LogEvent != null))
					{
						LogEvent(logArgs.LogLevel, logArgs.CreateTime, logArgs.MessageName, logArgs.Log);
					}
				})));
			}
		}

        //
        //READ
        //
		public bool? ReadBit(string tagName)
		{
			bool? result = null;
			try
			{
				BitMessage bitMessage = McConfig.GetBitMessage(tagName);
				result = mcClient.ReadOneBit(bitMessage.OwnerTag.AddressDec);
				// Reached only after the read returns; a failed lookup or read skips it and the
				// result stays null.
				onLog(eLogLevel.INFO, " READ", bitMessage.OwnerTag.ToLogString(true, 0, false), true);
			}
			catch (MelsecQException mde)
			{
				// MelsecQException is logged by Message alone, while other exceptions keep their
				// full ToString with stack trace.
				onLog(eLogLevel.ERROR, "READ FAIL", mde.Message, true);
			}
			catch (Exception exception)
			{
				onLog(eLogLevel.ERROR, "READ FAIL", exception.ToString(), true);
			}
			return result;
		}

		public byte[] ReadWord(DEVICE device, int startAddress, int readLenth)
		{
			byte[] result = null;
			try
			{
				result = mcClient.ReadWord(device, startAddress, readLenth);
				// BitConverter.ToString gives dash-separated hex, so the bytes 0x12, 0x0A become
				// 12-0A.
				onLog(eLogLevel.INFO, " READ", BitConverter.ToString(result), true);
			}
			catch (MelsecQException mde)
			{
				onLog(eLogLevel.ERROR, "READ FAIL", mde.Message, true);
			}
			catch (Exception exception)
			{
				onLog(eLogLevel.ERROR, "READ FAIL", exception.ToString(), true);
			}
			return result;
		}

		public WordTag ReadWord(string tagName)
		{
			WordTag result = null;
			try
			{
				EventMessage eventMessage = new EventMessage();
				WordMessage wordMessage = McConfig.GetWordMessage(tagName);
				byte[] test = mcClient.ReadWord(wordMessage.OwnerTag.DeviceType, wordMessage.OwnerTag.AddressDec, wordMessage.OwnerTag.Size);
				// The tag's own device, address and size pick the range, and the returned bytes
				// are stored into its Values before it is returned.
				wordMessage.OwnerTag.Values.UpdateValue(test);
				// A tag that is not a WordTag makes this cast throw, which the generic catch turns
				// into a null result.
				result = (WordTag)wordMessage.OwnerTag;
				onLog(eLogLevel.INFO, " READ", wordMessage.OwnerTag.ToLogString(true, 0, false), true);
			}
			catch (MelsecQException mde)
			{
				onLog(eLogLevel.ERROR, "READ FAIL", mde.Message, true);
			}
			catch (Exception exception)
			{
				onLog(eLogLevel.ERROR, "READ FAIL", exception.ToString(), true);
			}
			return result;
		}


        //
        //Write
        //
		public bool? WriteBit(string tagName, bool bit)
		{
			bool? result = null;
			try
			{
				// This two-argument lookup supplies the value to write along with the tag.
				BitMessage bitMl = McConfig.GetBitMessage(tagName, bit);
				result = mcClient.WriteTag(bitMl.OwnerTag);
				// Successful writes go only to the debug log and are never raised as LogEvent;
				// only failed writes are.
				onDebugLog(eLogLevel.INFO, "WRITE", bitMl.OwnerTag.ToLogString((bool)result, 0, false));
			}
			catch (MelsecQException ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL", ex.Message, true);
			}
			catch (Exception ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL",ex.ToString(), true);
			}
			return result;
		}

		public bool? WriteEventMessage(EventMessage msg)
		{
			bool? result = null;
			try
			{
				result = mcClient.WriteEventMessage(msg);
				onDebugLog(eLogLevel.INFO, "WRITE", msg.ToLogString((bool)result));
			}
			catch (MelsecQException ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL", ex.Message, true);
			}
			catch (Exception ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL", ex.Message, true);
			}
			return result;
		}

		public bool? WriteBitMessage(BitMessage msg)
		{
			bool? result = null;
			try
			{
				result = mcClient.WriteBitMessage(msg);
				onDebugLog(eLogLevel.INFO, "WRITE", msg.OwnerTag.ToLogString((bool)result, 0, false));
			}
			catch (MelsecQException ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL", ex.Message, true);
			}
			catch (Exception ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL", ex.Message, true);
			}
			return result;
		}

		public bool? WriteWordMessage(WordMessage msg)
		{
			bool? result = null;
			try
			{
				result = mcClient.WriteWordMessage(msg);
				onDebugLog(eLogLevel.INFO, "WRITE", msg.OwnerTag.ToLogString((bool)result, 0, false));
			}
			catch (MelsecQException ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL",ex.Message, true);
			}
			catch (Exception ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL", ex.Message, true);
			}
			return result;
		}

		public bool? WriteWord(string tagName, TagValue value)
		{
			bool? result = null;
			try
			{
				WordMessage wordMessage = McConfig.GetWordMessage(tagName);
				// The caller's value replaces the tag's whole Values before WriteTag sends it.
				wordMessage.OwnerTag.Values = value;
				result = mcClient.WriteTag(wordMessage.OwnerTag);
				onDebugLog(eLogLevel.INFO, "WRITE", wordMessage.OwnerTag.ToLogString((bool)result, 0, false));
			}
			catch (MelsecQException ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL",ex.Message, true);
			}
			catch (Exception ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL", ex.Message, true);
			}
			return result;
		}

		public bool? WriteTag(TagBase tag)
		{
			bool? result = null;
			try
			{
				result = mcClient.WriteTag(tag);
				onDebugLog(eLogLevel.INFO, "WRITE", tag.ToLogString((bool)result, 0, false));
			}
			catch (MelsecQException ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL",ex.Message, true);
			}
			catch (Exception ex)
			{
				onLog(eLogLevel.ERROR, "WRITE FAIL", ex.Message, true);
			}
			return result;
		}

		public void Start()
		{
			// With no Initialize yet, or after Stop, there is no client and Start does nothing.
			if (mcClient == null)
			{
				return;
			}
			mcClient.TryConnectToPLC();
		}

		public void Stop()
		{
			if (mcClient != null)
			{
				// Handlers come off before Terminate, so nothing the client raises while shutting
				// down reaches this object.
				mcClient.Connected -= new SELTEVIA.MelsecQ.Model.ConnectionChangeEventHandler(driver_Connected);
				mcClient.Disconnected -= new SELTEVIA.MelsecQ.Model.ConnectionChangeEventHandler(driver_Disconnected);
				mcClient.McMessageChangedEvent -= new SELTEVIA.MelsecQ.Model.McMessageUpdatedEventHandler(driver_McMessageChangedEvent);
				mcClient.LogEvent -= new SELTEVIA.MelsecQ.Model.LogEventHandller(Driver_LogEvent);
				mcClient.Terminate();
				// Clearing the field makes IsConnected false and Start a no-op until Initialize
				// makes a new client.
				mcClient = null;
				// The client's Disconnected handler is already detached, so the disconnect is
				// reported here by hand with empty info.
				driver_Disconnected("");
			}
		}
		
		public McTagConfig ReadConfig(string file, string address = "", string port = "")
		{
			return McConfig.ReadConfig(file, address, port);
		}

		public void SaveConfig(McTagConfig config, string fileName)
		{
			McConfig.SaveConfig(config, fileName);
		}

		public List<McMessage> GetMcMessageList()
		{
			List<McMessage> result = new List<McMessage>();
			// Each group is deep-copied, so changes to the returned messages do not reach the
			// shared configuration; groups follow the dictionary's enumeration order.
			foreach (List<McMessage> item in Config.Instance.McMessageList.Values)
			{
				result.AddRange(GenericCopier<List<McMessage>>.DeepCopy(item));
			}
			return result;
		}

		public EventMessage GetMcEventMessage(string tagName)
		{
			EventMessage tempMessaage;
			try
			{
				// Any exception from the lookup becomes null, and nothing is logged.
				tempMessaage = McConfig.GetEventMessage(tagName);
				return tempMessaage;
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		public BitMessage GetMcBitMessage(string tagName)
		{
			BitMessage tempMessaage;
			try
			{
				tempMessaage = McConfig.GetBitMessage(tagName);
				return tempMessaage;
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		public WordMessage GetMcWordMessage(string tagName)
		{
			WordMessage tempMessaage;
			try
			{
				tempMessaage = McConfig.GetWordMessage(tagName);
				return tempMessaage;
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		public List<EventMessage> GetEventMessageList()
		{
			try
			{
				// Exceptions give null rather than an empty list, so callers must check for null.
				return McConfig.GetEventMessageList();
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		public List<BitMessage> GetBitMessageList()
		{
			try
			{
				return McConfig.GetBitMessageList();
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		public List<WordMessage> GetWordMessageList()
		{
			try
			{
				return McConfig.GetWordMessageList();
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		public void SetUseMessageLog(string tagName, bool use)
		{
			PlcMap.Instance.SetUseLog(tagName, use);
		}

		public bool IsConnected
		{
			get
			{
				// False when Initialize has not run or Stop has cleared the client.
				return ((mcClient != null) && mcClient.IsConnected);
			}
		}
	}
}
