// A host-side SECS driver for the example equipment app: an IDriver over 001's HsmsDriver (active,
// host). Its properties are set from the app's DriverParameter rows.
using System;
using SELTEVIA.Hsms;
using SELTEVIA.Hsms.SECSII;
using SELTEVIA.Hsms.Utils;
using BRILELIN.Framework.Driver;

namespace EquipmentApp.Drivers
{
    /// <summary>
    /// Wraps an HsmsDriver behind IDriver and turns its events into the IDriver events. SendData,
    /// GetMessage and GetDriverObject use hsms, which Initialize creates, so Initialize has to run
    /// first.
    /// </summary>
    public class HsmsSecsDriver : IDriver
    {
        public event IConnectionChangeEventHandler ConnectedEvent;
        public event IConnectionChangeEventHandler DisconnectedEvent;
        public event IDataReceivedEventHandler DataReceivedEvent;
        public event ILogEventHandler LogEvent;

        private HsmsDriver hsms;

        /// <summary>
        /// These defaults hold until the properties are set from DriverParameter rows.
        /// </summary>
        public string MessageFile { get; set; } = "host-messages.xml";
        public string RemoteAddress { get; set; } = "127.0.0.1";
        public int PortNo { get; set; } = 5000;
        public int DeviceID { get; set; } = 1;
        public int T3 { get; set; } = 5000;
        public string LogPath { get; set; } = "Log";

        public bool Initialize()
        {
            var config = new Configuration();
            config.CommParameters.Name = "HOST";
            // This is the host side: it connects actively to RemoteAddress:PortNo with the given
            // DeviceID and T3. T5 is fixed at 1000.
            config.CommParameters.IsHost = true;
            config.CommParameters.ConnectMode = ConnectMode.Active;
            config.CommParameters.RemoteAddress = RemoteAddress;
            config.CommParameters.PortNo = PortNo;
            config.CommParameters.DeviceID = DeviceID;
            config.CommParameters.T3 = T3;
            config.CommParameters.T5 = 1000;
            config.CommParameters.UseSyncronizedEvent = false;
            // All three logs share the name "hsms" and the LogPath folder. The debug log is then
            // turned off.
            foreach (var p in new[] { config.Secs2LogParameters, config.HsmsLogParameters, config.DebugLogParameters })
            {
                p.Name = "hsms";
                p.Path = LogPath;
            }
            config.DebugLogParameters.Enabled = false;

            hsms = new HsmsDriver();
            hsms.Initialize(MessageFile, config);
            // Every state change is logged. Only CONNECTED_SELECTED raises ConnectedEvent and only
            // NOT_CONNECTED raises DisconnectedEvent.
            hsms.ConnectionStateChanged += (s, e) =>
            {
                log(eLogLevel.Info, "HSMS " + e.State);
                if (e.State == HsmsConnectionState.CONNECTED_SELECTED) ConnectedEvent?.Invoke();
                else if (e.State == HsmsConnectionState.NOT_CONNECTED) DisconnectedEvent?.Invoke();
            };
            // A received message is named from stream and function, for example "S6F11". Reply
            // timeouts and aborted transactions go through the same path, named "ReplyTimeout" or
            // "TransactionAborted", with the primary message.
            hsms.Received += (s, e) => received(string.Format("S{0}F{1}", e.ReceivedMessage.Stream, e.ReceivedMessage.Function), e.ReceivedMessage);
            hsms.ReplyTimeout += (s, e) => received("ReplyTimeout", e.PrimaryMessage);
            hsms.TransactionAborted += (s, e) => received("TransactionAborted", e.PrimaryMessage);
            hsms.Start(config);
            return true;
        }

        public bool Terminate()
        {
            // The null check lets Terminate run before Initialize or a second time. Clearing hsms
            // makes later sends fail inside SendData's try.
            if (hsms != null) hsms.Terminate();
            hsms = null;
            return true;
        }

        /// <summary>
        /// Takes a SecsMessage or a SimpleSecsMessage.
        /// </summary>
        public bool SendData(object data)
        {
            // The as-cast handles a SimpleSecsMessage. Anything else is cast to SecsMessage; that
            // cast sits outside the try, so another type throws InvalidCastException to the
            // caller.
            SimpleSecsMessage simple = data as SimpleSecsMessage;
            SecsMessage msg = simple != null ? simple : (SecsMessage)data;
            try
            {
                log(eLogLevel.Info, "SEND " + msg);
                // Exceptions from Send are logged as errors and turned into false.
                return hsms.Send(msg);
            }
            catch (Exception ex)
            {
                log(eLogLevel.Error, string.Format("SEND {0} failed: {1}", msg, ex.Message));
                return false;
            }
        }

        private void received(string name, SecsMessage msg)
        {
            // Only message names start with "S", so messages log as "RCVD <message>", while
            // timeouts and aborts put the event name first.
            log(eLogLevel.Info, name.StartsWith("S") ? "RCVD " + msg : string.Format("RCVD {0} {1}", name, msg));
            DataReceivedEvent?.Invoke(name, msg);
        }

        private void log(eLogLevel level, string text)
        {
            LogEvent?.Invoke(level, text, true);
        }

        /// <summary>
        /// GetData returns null for every key.
        /// </summary>
        public object GetData(object key) { return null; }
        public eDriverType GetDriverType() { return eDriverType.SECS; }
        /// <summary>
        /// MakeSecsMessage builds the named message from the message file loaded in Initialize.
        /// </summary>
        public object GetMessage(string name) { return hsms.MakeSecsMessage(name); }
        public object GetDriverObject() { return hsms; }
    }
}
