using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using AgentStandIn;
using BRILELIN.Communication;
using Xunit;

namespace Communication.Tests {
	public class CommunicatorTests : IDisposable {
		private readonly AgentServer _agent = new AgentServer();

		public CommunicatorTests() {
			_agent.Start();
		}

		public void Dispose() {
			_agent.Stop();
		}

		/// <summary>
		/// Takes the next event or fails with "timed out" after 5000 ms, so a missing event fails
		/// the test instead of hanging it.
		/// </summary>
		private static T Take<T>(BlockingCollection<T> events) {
			T item;
			Assert.True(events.TryTake(out item, 5000), "timed out");
			return item;
		}

		/// <summary>
		/// Polls up to 100 times, 50 ms apart (about five seconds), then checks the condition once
		/// more, so the last state seen decides the result.
		/// </summary>
		private static void WaitFor(Func<bool> condition) {
			for (int i = 0; i < 100 && !condition(); i++)
				Thread.Sleep(50);
			Assert.True(condition(), "timed out");
		}

		/// <summary>The reply timeout is 5 minutes; the tests shorten it.</summary>
		private static void SetReplyTimeout(Communicator communicator, int milliseconds) {
			// If either field is renamed, GetField returns null and the next call throws a
			// NullReferenceException.
			object transactions = typeof(Communicator).GetField("transactionMgr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(communicator);
			transactions.GetType().GetField("timeOut", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(transactions, milliseconds);
		}

		/// <summary>
		/// The handler is attached before Start so that a fast Connected event is not lost. The
		/// default link test period of 120000 ms keeps link tests from firing during most tests.
		/// </summary>
		private Communicator Connect(int linkTestPeriod = 120000) {
			var communicator = new Communicator("127.0.0.1", _agent.Port, 1000, linkTestPeriod) { Name = "agent1" };
			var connected = new BlockingCollection<string>();
			communicator.Connected += name => connected.Add(name);
			communicator.Start();
			Assert.Equal("agent1", Take(connected));
			return communicator;
		}

		[Fact]
		public void ManagerSendsCommandGetsCallbackAndCountsAndDisconnects() {
			var manager = new CommunicationManager();
			var links = new BlockingCollection<string>();
			var counts = new BlockingCollection<int>();
			var replies = new BlockingCollection<Tuple<string, string, Dictionary<string, string>>>();
			manager.Connected += name => links.Add("up " + name);
			manager.Disconnected += name => links.Add("down " + name);
			manager.WaitCallBackCountChangedEvent += (name, count) => counts.Add(count);
			try {
				manager.Add("agent1", "127.0.0.1", _agent.Port, 1000);
				Assert.Equal("up agent1", Take(links));

				// The callback gets the agent name, the reply command and the reply arguments, and
				// is collected so it can be checked on the test thread.
				Assert.True(manager["agent1"].SendBRILELINStartRequest("EQ1", "EQ1.exe", "127.0.0.1,1433", "BRILELIN", "sa", "pw",
					(name, cmd, args) => replies.Add(Tuple.Create(name, cmd, args))));

				var reply = Take(replies);
				Assert.Equal("agent1", reply.Item1);
				Assert.Equal(Command.BRILELIN_START_SUCCESS, reply.Item2);
				Assert.Equal("EQ1", reply.Item3[CommandParam.EQPID]);
				string sent = _agent.Received.Single(m => m.StartsWith(Command.BRILELIN_START_REQ));
				// Checks the field order of the start request. CALLBACK comes last and holds a
				// value made for each request.
				Assert.StartsWith("BRILELIN_START_REQ|EQPID=EQ1|FILENAME=EQ1.exe|DB_DATASOURCE=127.0.0.1,1433|DB_DATABASE=BRILELIN|DB_USERID=sa|DB_PASSWORD=pw|CALLBACK=", sent);
				// Because CALLBACK is the last pair, the text after the last '=' is its value. The
				// reply carrying the same value shows how a reply is matched to its request.
				Assert.Equal(reply.Item3[CommandParam.CALLBACK], sent.Substring(sent.LastIndexOf('=') + 1));
				// Raised asynchronously (BeginInvoke), so the two may come in either order.
				Assert.Equal(new[] { 0, 1 }, new[] { Take(counts), Take(counts) }.OrderBy(c => c));

				// A dropped link is reported, and the client links again by itself.
				_agent.DropLink();
				// The drop has to be reported as down before the automatic relink is reported as
				// up.
				Assert.Equal("down agent1", Take(links));
				Assert.Equal("up agent1", Take(links));
			} finally {
				manager.Terminate();
			}
			// After Terminate, the agent should see its link closed as well.
			WaitFor(() => !_agent.IsLinked);
		}

		[Fact]
		public void EveryWaitCallBackCountSubscriberIsTold() {
			var manager = new CommunicationManager();
			var links = new BlockingCollection<string>();
			var first = new BlockingCollection<int>();
			var second = new BlockingCollection<int>();
			manager.Connected += name => links.Add(name);
			manager.WaitCallBackCountChangedEvent += (name, count) => first.Add(count);
			manager.WaitCallBackCountChangedEvent += (name, count) => second.Add(count);
			try {
				manager.Add("agent1", "127.0.0.1", _agent.Port, 1000);
				Assert.Equal("agent1", Take(links));
				Assert.True(manager["agent1"].SendBRILELINStopRequest("EQ1", (name, cmd, args) => { }));
				Assert.Equal(new[] { 0, 1 }, new[] { Take(first), Take(first) }.OrderBy(c => c));
				Assert.Equal(new[] { 0, 1 }, new[] { Take(second), Take(second) }.OrderBy(c => c));
			} finally {
				manager.Terminate();
			}
		}

		[Fact]
		public void OneWayReportsCarryNoCallbackAndAgentMessagesAreRaised() {
			Communicator communicator = Connect();
			var messages = new BlockingCollection<string>();
			communicator.MessageReceived += (name, cmd, args) => messages.Add(cmd + " " + args[CommandParam.EQPID]);
			try {
				Assert.True(communicator.SendBRILELINCurrentState("EQ1", "RUN", "ONLINE", "IDLE"));
				Assert.True(communicator.SendBRILELINServerStateRequest());
				// Neither message is a request with a callback, so nothing waits for a reply and
				// the wait count stays 0.
				WaitFor(() => _agent.Received.Count == 2);
				Assert.Equal(new[] { "BRILELIN_CURR_STATE|EQPID=EQ1|BRILELIN_STATE=RUN|CONTROL_MODE=ONLINE|EQ_STATE=IDLE", "SVR_STATE_REQ" }, _agent.Received);
				Assert.Equal(0, communicator.GetWaitCallBackCount());

				// A message the agent starts is raised through MessageReceived with its command
				// name and parsed arguments.
				_agent.Send("NOTIFY_DB_CHANGED|EQPID=EQ1|GUID=g1");
				Assert.Equal("NOTIFY_DB_CHANGED EQ1", Take(messages));
			} finally {
				communicator.Stop();
			}
		}

		[Fact]
		public void LinkTestGoesBothWays() {
			// A 300 ms link test period makes the client send LINKTEST_REQ soon after it goes
			// idle.
			Communicator communicator = Connect(300);
			try {
				// Idle for the link test period: the client asks, the agent answers.
				WaitFor(() => _agent.Received.Contains(Command.LINKTEST_REQ));

				// In the other direction, the agent sends a link test and the client must answer
				// with LINKTEST_RPY while staying connected.
				_agent.SendLinkTest();
				WaitFor(() => _agent.Received.Contains(Command.LINKTEST_RPY));
				Assert.True(communicator.IsConnected);
			} finally {
				communicator.Stop();
			}
		}

		[Fact]
		public void UnansweredCommandTimesOutItsCallback() {
			// Set before connecting, so the agent never answers the stop request and only the
			// shortened 400 ms reply timeout can end the wait.
			_agent.Unanswered.Add(Command.BRILELIN_STOP_REQ);
			Communicator communicator = Connect();
			SetReplyTimeout(communicator, 400);
			var replies = new BlockingCollection<Tuple<string, Dictionary<string, string>>>();
			try {
				Assert.True(communicator.SendBRILELINStopRequest("EQ1", (name, cmd, args) => replies.Add(Tuple.Create(cmd, args))));
				Assert.Equal(1, communicator.GetWaitCallBackCount());

				var reply = Take(replies);
				// On a timeout the callback gets some command other than the success reply, with
				// null arguments. The wait count then falls from 1 back to 0.
				Assert.NotEqual(Command.BRILELIN_STOP_SUCCESS, reply.Item1);
				Assert.Null(reply.Item2);
				Assert.Equal(0, communicator.GetWaitCallBackCount());
			} finally {
				communicator.Stop();
			}
		}

		[Fact]
		public void TimeoutsWhileSendingDoNotDeadlock() {
			// With a reply timeout of 0, every current state request expires almost at once while
			// a second thread keeps sending for two seconds. Sends and timeouts then overlap all
			// the time.
			_agent.Unanswered.Add(Command.BRILELIN_CURR_STATE_REQ);
			var communicator = new Communicator("127.0.0.1", _agent.Port, 1000, 0);
			SetReplyTimeout(communicator, 0);
			communicator.Start();
			int timedOut = 0;
			var sending = new Thread(() => {
				var until = DateTime.Now.AddSeconds(2);
				while (DateTime.Now < until)
					communicator.SendBRILELINCurrentStateRequest("EQ1", (name, cmd, args) => Interlocked.Increment(ref timedOut));
			}) { IsBackground = true };
			sending.Start();

			// On a deadlock Stop would block as well, so it runs only after the check.
			Assert.True(sending.Join(15000), "SendCommand blocked");
			WaitFor(() => timedOut > 0);
			communicator.Stop();
		}
	}
}
