/*
 * Builds the fixtures for the driver tests. Rig supplies a new temporary folder, an XML message
 * catalogue, a free loopback port, per-role configurations and a polling wait. Pair uses these to
 * initialize a passive equipment driver and an active host driver on the same port, hooks an
 * Events recorder to each, starts both and blocks until both report selected. RawPeer replaces one
 * side with a plain socket that writes and reads length-prefixed HSMS frames by hand. Tests then
 * poll the recorded queues or read the socket, and dispose to stop the drivers or close the
 * socket.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SELTEVIA.Hsms;
using SELTEVIA.Hsms.Events;
using SELTEVIA.Hsms.SECSII;

// Drivers are created one at a time: LogManager.GetNewLogger keeps its loggers in an unlocked dictionary.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Hsms.Tests
{
    /// <summary>
    /// Helpers: a temp folder with a small catalogue, configurations with short timers, and a
    /// passive equipment + active host HsmsDriver pair on 127.0.0.1.
    /// </summary>
    static class Rig
    {
        /// <summary>
        /// S1F1 is marked for automatic reply with OnLineData (S1F2). S1F13 has the wait bit but no
        /// reply message. S10F3 carries a text of up to 40 characters that is not fixed-length.
        /// S6F11 and S6F12 form a report and acknowledge pair.
        /// </summary>
        public const string Catalogue =
@"<MessageDefinition Project=""T"">
  <Message Name=""AreYouThere"" Stream=""1"" Function=""1"" WaitBit=""true"" AutoReply=""true"" ReplyMessage=""OnLineData"" />
  <Message Name=""OnLineData"" Stream=""1"" Function=""2"">
    <Item Format=""L"" Count=""2"">
      <Item Name=""MDLN"" Format=""A"" Count=""6"">SIM</Item>
      <Item Name=""SOFTREV"" Format=""A"" Count=""6"">v{1}</Item>
    </Item>
  </Message>
  <Message Name=""Establish"" Stream=""1"" Function=""13"" WaitBit=""true"" />
  <Message Name=""Terminal"" Stream=""10"" Function=""3"">
    <Item Name=""TEXT"" Format=""A"" Count=""40"" FixedCount=""false"">hello</Item>
  </Message>
  <Message Name=""EventReport"" Stream=""6"" Function=""11"" WaitBit=""true"">
    <Item Format=""L"" Count=""2"">
      <Item Name=""DATAID"" Format=""U4"" Count=""1"">0</Item>
      <Item Name=""CEID"" Format=""U4"" Count=""1"">0</Item>
    </Item>
  </Message>
  <Message Name=""EventAck"" Stream=""6"" Function=""12"">
    <Item Name=""ACKC6"" Format=""B"" Count=""1"">0</Item>
  </Message>
</MessageDefinition>";

        public static string TempDir()
        {
            // The GUID in "N" format is 32 hex digits with no hyphens, so each call gets its own
            // folder under hsms-tests.
            string dir = Path.Combine(Path.GetTempPath(), "hsms-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string WriteCatalogue(string dir)
        {
            // The file name is fixed, so writing into the same folder again replaces the
            // catalogue.
            string file = Path.Combine(dir, "messages.xml");
            File.WriteAllText(file, Catalogue);
            return file;
        }

        public static int FreePort()
        {
            // Port 0 lets the OS choose a free ephemeral port. The listener is stopped again so
            // the passive driver can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Both roles get the same loopback address and port: the host gets Active mode and
        /// connects, the equipment gets Passive mode and listens.
        /// </summary>
        public static Configuration Config(bool host, int port, string logDir)
        {
            var c = new Configuration();
            var p = c.CommParameters;
            p.IsHost = host;
            p.ConnectMode = host ? ConnectMode.Active : ConnectMode.Passive;
            p.RemoteAddress = "127.0.0.1";
            p.PortNo = port;
            p.T3 = 800;
            p.T5 = 1000;
            p.T6 = 800;
            p.T7 = 800;
            p.LinkTestInterval = 0;
            p.UseSyncronizedEvent = false;
            // All three log sets of one role share one name, "host" or "eqp", and the subfolder of
            // that name. Pair passes one Dir to both roles, so their logs stay apart only by these
            // subfolders.
            foreach (var l in new[] { c.Secs2LogParameters, c.HsmsLogParameters, c.DebugLogParameters })
            {
                l.Name = host ? "host" : "eqp";
                l.Path = Path.Combine(logDir, l.Name);
            }
            // The debug log is switched off after its name and path are set, so its settings are
            // complete but unused.
            c.DebugLogParameters.Enabled = false;
            return c;
        }

        /// <summary>
        /// Polls every 10 ms until the condition holds or the deadline passes. The condition is
        /// evaluated once more after the loop, so the result reflects the final state even if it
        /// became true at the deadline. The condition may run many times, so any side effect it
        /// has, as in WaitReceived, repeats.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int ms = 10000)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (!condition() && DateTime.Now < until) Thread.Sleep(10);
            return condition();
        }
    }

    /// <summary>
    /// Records what one driver raises.
    /// </summary>
    class Events
    {
        /// <summary>
        /// Concurrent queues let the handlers enqueue from whatever thread raises an event while
        /// the test thread enumerates the same queue.
        /// </summary>
        public readonly ConcurrentQueue<SecsMessage> Received = new ConcurrentQueue<SecsMessage>();
        public readonly ConcurrentQueue<SecsMessage> Errors = new ConcurrentQueue<SecsMessage>();
        public readonly ConcurrentQueue<SecsMessage> ReplyTimeouts = new ConcurrentQueue<SecsMessage>();
        public readonly ConcurrentQueue<TimerType> Timeouts = new ConcurrentQueue<TimerType>();
        public readonly ConcurrentQueue<HsmsConnectionState> States = new ConcurrentQueue<HsmsConnectionState>();

        /// <summary>
        /// Pair creates this recorder after Initialize and before Start, so connection state
        /// changes from the first connect are captured.
        /// </summary>
        public Events(HsmsDriver driver)
        {
            driver.Received += (s, e) => Received.Enqueue(e.ReceivedMessage);
            driver.ErrorReceived += (s, e) => Errors.Enqueue(e.Message);
            driver.ReplyTimeout += (s, e) => ReplyTimeouts.Enqueue(e.PrimaryMessage);
            driver.Timeout += (s, e) => Timeouts.Enqueue(e.TimerType);
            driver.ConnectionStateChanged += (s, e) => States.Enqueue(e.State);
        }

        /// <summary>
        /// Scans the whole Received queue without dequeuing and returns the first S/F match. A
        /// second call for the same S/F returns the same earlier message. Returns null if nothing
        /// matches within ms.
        /// </summary>
        public SecsMessage WaitReceived(int stream, int function, int ms = 10000)
        {
            SecsMessage found = null;
            Rig.WaitFor(() => (found = Received.FirstOrDefault(m => m.Stream == stream && m.Function == function)) != null, ms);
            return found;
        }
    }

    /// <summary>
    /// Equipment (passive) and host (active) drivers, started and selected.
    /// </summary>
    sealed class Pair : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the folder and both drivers exist
        /// before the port and configurations are chosen.
        /// </summary>
        public readonly string Dir = Rig.TempDir();
        public readonly HsmsDriver Equipment = new HsmsDriver();
        public readonly HsmsDriver Host = new HsmsDriver();
        public readonly Events EquipmentEvents;
        public readonly Events HostEvents;
        public readonly Configuration EquipmentConfig;
        public readonly Configuration HostConfig;

        /// <summary>
        /// tune runs after the defaults from Rig.Config and is applied to both CommParameters in
        /// the same way, so both sides keep matching settings.
        /// </summary>
        public Pair(bool catalogue = true, Action<CommParameters> tune = null)
        {
            int port = Rig.FreePort();
            EquipmentConfig = Rig.Config(false, port, Dir);
            HostConfig = Rig.Config(true, port, Dir);
            if (tune != null)
            {
                tune(EquipmentConfig.CommParameters);
                tune(HostConfig.CommParameters);
            }
            // Without a catalogue, null is passed to Initialize as the file name.
            string file = catalogue ? Rig.WriteCatalogue(Dir) : null;
            Equipment.Initialize(file, EquipmentConfig);
            Host.Initialize(file, HostConfig);
            EquipmentEvents = new Events(Equipment);
            HostEvents = new Events(Host);
            // The passive equipment is started before the active host, so the listener is up
            // before the host tries to connect.
            Equipment.Start();
            Host.Start();
            // Uses the 10000 ms default of WaitFor; both drivers must report IsSelected.
            if (!Rig.WaitFor(() => Equipment.IsSelected && Host.IsSelected))
                throw new TimeoutException("drivers did not select");
        }

        public void Dispose()
        {
            // The host is terminated first, then the equipment.
            Host.Terminate();
            Equipment.Terminate();
        }
    }

    /// <summary>
    /// A hand-driven HSMS peer over a plain socket, for checking the bytes on the wire.
    /// </summary>
    sealed class RawPeer : IDisposable
    {
        readonly Socket socket;

        RawPeer(Socket socket)
        {
            this.socket = socket;
            // A Receive that gets no data for 5000 ms throws a SocketException instead of blocking
            // the test.
            socket.ReceiveTimeout = 5000;
        }

        /// <summary>
        /// Waits up to 5 s for an active driver to connect to a listener the test owns.
        /// </summary>
        public static RawPeer Accept(TcpListener listener)
        {
            var task = listener.AcceptSocketAsync();
            if (!task.Wait(5000)) throw new TimeoutException("no connection");
            return new RawPeer(task.Result);
        }

        /// <summary>
        /// The peer connects to a passive driver's port.
        /// </summary>
        public static RawPeer Connect(int port)
        {
            var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            s.Connect(IPAddress.Loopback, port);
            return new RawPeer(s);
        }

        /// <summary>
        /// Builds the 10-byte HSMS header. Bytes 0–1 are the session id, big-endian. Bytes 2–3 are
        /// b2 and b3. Byte 4, the PType, is fixed at 0. Byte 5 is the SType. Bytes 6–9 are the
        /// system bytes, big-endian. For example, Header(1, 0x81, 1, 0, 7) gives 00 01 81 01 00 00
        /// 00 00 00 07.
        /// </summary>
        public static byte[] Header(ushort session, byte b2, byte b3, byte sType, uint systemBytes)
        {
            return new byte[] { (byte)(session >> 8), (byte)session, b2, b3, 0, sType,
                (byte)(systemBytes >> 24), (byte)(systemBytes >> 16), (byte)(systemBytes >> 8), (byte)systemBytes };
        }

        /// <summary>
        /// Expects a frame as returned by Read, with the length field removed, so the system bytes
        /// are at offsets 6–9. Trailing bytes 00 00 00 07 give 7.
        /// </summary>
        public static uint SystemBytes(byte[] frame)
        {
            return ((uint)frame[6] << 24) | ((uint)frame[7] << 16) | ((uint)frame[8] << 8) | frame[9];
        }

        public void Send(byte[] header, params byte[] body)
        {
            // The length counts header plus body and is written big-endian into the first 4 bytes.
            // A 10-byte header with no body gives 00 00 00 0A.
            int length = header.Length + body.Length;
            var frame = new byte[4 + length];
            frame[0] = (byte)(length >> 24); frame[1] = (byte)(length >> 16); frame[2] = (byte)(length >> 8); frame[3] = (byte)length;
            header.CopyTo(frame, 4);
            // The body goes at offset 14, which is 4 plus 10, so the header must be the 10 bytes
            // Header produces.
            body.CopyTo(frame, 14);
            socket.Send(frame);
        }

        /// <summary>
        /// Sends the bytes as they are, for frames cut short.
        /// </summary>
        public void SendRaw(params byte[] bytes)
        {
            // No length prefix is added, so a test can send a partial length field or a frame
            // shorter than its declared length.
            socket.Send(bytes);
        }

        /// <summary>
        /// Reads one frame and returns it without its length field (header + body); null when the
        /// peer closed the connection.
        /// </summary>
        public byte[] Read()
        {
            // Returns null on a close before any length byte arrives. A close partway through the
            // frame also returns null, through ReadExactly. A length of 0 yields an empty array.
            byte[] len = ReadExactly(4);
            if (len == null) return null;
            int length = (len[0] << 24) | (len[1] << 16) | (len[2] << 8) | len[3];
            return ReadExactly(length);
        }

        byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int pos = 0;
            while (pos < count)
            {
                // Receive returns 0 only on an orderly close, and then any partial data is
                // dropped. A read that exceeds the 5 s timeout throws instead.
                int n = socket.Receive(buffer, pos, count - pos, SocketFlags.None);
                if (n == 0) return null;
                pos += n;
            }
            return buffer;
        }

        public void Dispose()
        {
            socket.Close();
        }
    }
}
