/*
 * An IDriver that talks to no equipment. Outgoing messages are queued in Sent, and tests call
 * Connect, Disconnect, Raise, Log and Deliver to raise the driver events the application listens
 * to. Each new instance stores itself in the static Last so that a test can reach the driver the
 * application created.
 */
using System.Collections.Concurrent;
using BRILELIN.Framework.Driver;
using SELTEVIA.Hsms.SECSII;
using SELTEVIA.Hsms.Utils;

namespace Framework.Tests
{
    /// <summary>A SECS driver double for the GEM rules: records what is sent, lets a test deliver replies.</summary>
    public class FakeSecsDriver : IDriver
    {
        public event IConnectionChangeEventHandler ConnectedEvent;
        public event IConnectionChangeEventHandler DisconnectedEvent;
        public event IDataReceivedEventHandler DataReceivedEvent;
        public event ILogEventHandler LogEvent;

        /// <summary>
        /// A concurrent queue, so sends and test reads can happen on different threads.
        /// </summary>
        public readonly ConcurrentQueue<SecsMessage> Sent = new ConcurrentQueue<SecsMessage>();

        /// <summary>The instance the app loaded last (the DB names this assembly as a driver file).</summary>
        public static FakeSecsDriver Last;
        public FakeSecsDriver() { Last = this; }
        public string Tag { get; set; } = "";
        public bool Started { get; private set; }

        public void Disconnect() => DisconnectedEvent?.Invoke();
        public void Raise(string name, object data) => DataReceivedEvent?.Invoke(name, data);
        public void Log(string text) => LogEvent?.Invoke(eLogLevel.Info, text, true);

        public void Connect() => ConnectedEvent?.Invoke();
        /// <summary>
        /// Delivered messages are named from stream and function; stream 6, function 11 is named
        /// S6F11.
        /// </summary>
        public void Deliver(SecsMessage m) => DataReceivedEvent?.Invoke(string.Format("S{0}F{1}", m.Stream, m.Function), m);

        public bool SendData(object data)
        {
            // A SimpleSecsMessage is cast to SecsMessage before it is queued; any other data is
            // cast directly, and data that is no SecsMessage makes the cast throw.
            Sent.Enqueue(data is SimpleSecsMessage s ? (SecsMessage)s : (SecsMessage)data);
            return true;
        }

        /// <summary>
        /// Started only records calls to Initialize and Terminate, which the tests check.
        /// </summary>
        public bool Initialize() { Started = true; return true; }
        public bool Terminate() { Started = false; return true; }
        public object GetData(object key) => null;
        public eDriverType GetDriverType() => eDriverType.SECS;
        public object GetMessage(string name) => null;
        public object GetDriverObject() => null;
    }
}
