// Stand-in for the agent server that 004's Communicator links to: a loopback TCP server taking
// one link at a time, with the framing of Calmefen.Common.Communication.Client (4-byte big-endian
// length + UTF-8 text "CMD|K=V|..."). It answers LINKTEST_REQ with LINKTEST_RPY, sends its own
// LINKTEST_REQ after an idle period, replies to each "X_REQ|...|CALLBACK=id" with the success reply
// carrying the same CALLBACK, keeps the state of the equipment apps it is told to start and stop,
// records what it receives, and can drop the link.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AgentStandIn {
	public class AgentServer : IDisposable {
		private readonly TcpListener _listener;
		private readonly object _sync = new object();
		private readonly List<string> _received = new List<string>();
		private readonly Dictionary<string, string> _appStates = new Dictionary<string, string>();
		private TcpClient _link;
		private Timer _linkTestTimer;
		private int _lastTime = Environment.TickCount;

		public AgentServer(int port = 0) {
			_listener = new TcpListener(IPAddress.Loopback, port);
			Unanswered = new HashSet<string>();
		}

		public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

		/// <summary>Idle time (ms) after which the agent sends LINKTEST_REQ; 0 = never.</summary>
		public int LinkTestPeriod { get; set; }

		/// <summary>Commands the agent leaves without a reply (for callback timeouts).</summary>
		public HashSet<string> Unanswered { get; private set; }

		public bool IsLinked { get { lock (_sync) return _link != null; } }

		/// <summary>Raised with every message received, after the agent has answered it.</summary>
		public event Action<string> MessageReceived;

		public List<string> Received {
			get { lock (_sync) return _received.ToList(); }
		}

		public void Start() {
			_listener.Start();
			new Thread(AcceptLoop) { IsBackground = true, Name = "Agent accept" }.Start();
			_linkTestTimer = new Timer(_ => CheckLinkTest(), null, 100, 100);
		}

		public void Stop() {
			if (_linkTestTimer != null)
				_linkTestTimer.Dispose();
			_listener.Stop();
			DropLink();
		}

		public void Dispose() {
			Stop();
		}

		public void DropLink() {
			lock (_sync) {
				if (_link != null)
					_link.Close();
				_link = null;
			}
		}

		public bool SendLinkTest() {
			return Send("LINKTEST_REQ");
		}

		public bool Send(string message) {
			TcpClient link;
			lock (_sync)
				link = _link;
			if (link == null)
				return false;

			byte[] data = Encoding.UTF8.GetBytes(message);
			byte[] frame = new byte[4 + data.Length];
			frame[0] = (byte)(data.Length >> 24);
			frame[1] = (byte)(data.Length >> 16);
			frame[2] = (byte)(data.Length >> 8);
			frame[3] = (byte)data.Length;
			Buffer.BlockCopy(data, 0, frame, 4, data.Length);
			try {
				NetworkStream stream = link.GetStream();
				lock (stream)
					stream.Write(frame, 0, frame.Length);
				_lastTime = Environment.TickCount;
				return true;
			} catch (Exception) {
				return false;
			}
		}

		private void AcceptLoop() {
			while (true) {
				TcpClient client;
				try {
					client = _listener.AcceptTcpClient();
				} catch (Exception) {
					return;   // stopped
				}
				lock (_sync) {
					if (_link != null)
						_link.Close();
					_link = client;
				}
				_lastTime = Environment.TickCount;
				new Thread(() => ReadLoop(client)) { IsBackground = true, Name = "Agent link" }.Start();
			}
		}

		private void ReadLoop(TcpClient client) {
			try {
				Stream stream = client.GetStream();
				byte[] header;
				while ((header = ReadExactly(stream, 4)) != null) {
					int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
					byte[] body = ReadExactly(stream, length);
					if (body == null)
						break;
					_lastTime = Environment.TickCount;
					Handle(Encoding.UTF8.GetString(body));
				}
			} catch (Exception) {
			} finally {
				lock (_sync) {
					if (_link == client)
						_link = null;
				}
				client.Close();
			}
		}

		private static byte[] ReadExactly(Stream stream, int count) {
			byte[] buffer = new byte[count];
			int offset = 0;
			while (offset < count) {
				int read = stream.Read(buffer, offset, count - offset);
				if (read <= 0)
					return null;
				offset += read;
			}
			return buffer;
		}

		private void Handle(string message) {
			lock (_sync)
				_received.Add(message);

			string[] tokens = message.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			string command = tokens.Length > 0 ? tokens[0] : "";
			var args = new Dictionary<string, string>();
			foreach (string token in tokens.Skip(1)) {
				string[] pair = token.Split(new[] { '=' }, 2);
				args[pair[0]] = pair.Length > 1 ? pair[1] : "";
			}

			if (command == "LINKTEST_REQ") {
				Send("LINKTEST_RPY");
			} else if (args.ContainsKey("CALLBACK") && command.EndsWith("_REQ") && !Unanswered.Contains(command)) {
				Send(Reply(command, args));
			}

			Action<string> handler = MessageReceived;
			if (handler != null)
				handler(message);
		}

		/// <summary>The success reply of a request, with its EQPID and CALLBACK.</summary>
		private string Reply(string command, Dictionary<string, string> args) {
			string eqpid;
			args.TryGetValue("EQPID", out eqpid);
			string state = null;
			lock (_sync) {
				if (eqpid != null) {
					if (command == "BRILELIN_START_REQ" || command == "BRILELIN_RESTART_REQ" || command == "BRILELIN_DEPLOYNRESTART_REQ")
						_appStates[eqpid] = "RUN";
					else if (command == "BRILELIN_STOP_REQ")
						_appStates[eqpid] = "STOP";
					if (!_appStates.TryGetValue(eqpid, out state))
						state = "STOP";
				}
			}

			var reply = new StringBuilder();
			if (command == "BRILELIN_CURR_STATE_REQ")
				reply.Append("BRILELIN_CURR_STATE");
			else if (command == "BRILELIN_RELOAD_DLL_REQ")
				reply.Append("BRILELIN_RELOAD_SUCCESS");
			else
				reply.Append(command.Substring(0, command.Length - "_REQ".Length)).Append("_SUCCESS");
			if (eqpid != null)
				reply.Append("|EQPID=").Append(eqpid);
			if (command == "BRILELIN_CURR_STATE_REQ")
				reply.Append("|BRILELIN_STATE=").Append(state);
			reply.Append("|CALLBACK=").Append(args["CALLBACK"]);
			return reply.ToString();
		}

		private void CheckLinkTest() {
			if (LinkTestPeriod > 0 && IsLinked && Environment.TickCount - _lastTime >= LinkTestPeriod)
				SendLinkTest();
		}
	}
}
