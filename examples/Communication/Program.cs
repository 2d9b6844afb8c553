using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AgentStandIn;
using BRILELIN.Communication;
using BRILELIN.Communication.Utils;

// The host's part for 004 (what the manager UI does): link to an agent (the stand-in, started
// here on a free loopback port), send commands with callbacks and one-way reports, link test,
// disconnect; then the command text and a ping.
class Program {
	static void Main() {
		var agent = new AgentServer();
		agent.Start();
		agent.MessageReceived += message => Console.WriteLine("  agent got: " + message);

		CommunicationManager manager = CommunicationManager.GetInstance();
		var linked = new AutoResetEvent(false);
		var replied = new AutoResetEvent(false);
		manager.Connected += name => { Console.WriteLine("Connected: " + name); linked.Set(); };
		manager.Disconnected += name => { Console.WriteLine("Disconnected: " + name); linked.Set(); };
		manager.MessageReceived += (name, cmd, args) => Console.WriteLine("MessageReceived: {0} {1}", name, cmd);
		manager.WaitCallBackCountChangedEvent += (name, count) => Console.WriteLine("Waiting callbacks: " + count);
		CallBackHandler callback = (name, cmd, args) => {
			Console.WriteLine("Callback: {0} {1} [{2}]", name, cmd, string.Join(", ", args.Select(kv => kv.Key + "=" + kv.Value)));
			replied.Set();
		};

		manager.Add("agent1", "127.0.0.1", agent.Port);
		linked.WaitOne(5000);
		Communicator link = manager["agent1"];

		link.SendBRILELINStartRequest("EQ1", "EQ1.exe", "127.0.0.1,1433", "BRILELIN", "sa", "secret", callback);
		replied.WaitOne(5000);
		link.SendBRILELINCurrentStateRequest("EQ1", callback);
		replied.WaitOne(5000);
		link.SendBRILELINStopRequest("EQ1", callback);
		replied.WaitOne(5000);

		// Left unanswered by the agent: the callback stays pending (it times out after 5 minutes).
		agent.Unanswered.Add(Command.BRILELIN_RESTART_REQ);
		link.SendBRILELINRestartRequest("EQ1", "EQ1.exe", "127.0.0.1,1433", "BRILELIN", "sa", "secret", callback);
		Thread.Sleep(300);
		Console.WriteLine("Pending callbacks of agent1: " + link.GetWaitCallBackCount());
		manager.ClearWaitCallBack();

		link.SendBRILELINCurrentState("EQ1", "RUN", "ONLINE", "IDLE");
		link.SendNotifyInfo(Guid.NewGuid().ToString(), "Equipment changed", "admin", "EQ1");
		agent.Send("NOTIFY_DB_CHANGED|EQPID=EQ1|GUID=from-agent");
		link.SendLinkTestRequest();
		// The agent sends its own LINKTEST_REQ once the link has been idle for this long.
		agent.LinkTestPeriod = 300;
		Thread.Sleep(600);

		agent.DropLink();
		linked.WaitOne(5000);
		linked.WaitOne(5000);
		manager.Terminate();
		agent.Stop();

		string text = Command.GetCommandMessage(Command.BRILELIN_STOP_REQ, new Dictionary<string, string>() { { CommandParam.EQPID, "EQ1" } });
		string command;
		Dictionary<string, string> parsed;
		Command.GetCommandData(text, out command, out parsed);
		Console.WriteLine("Command text: {0} -> {1} EQPID={2}", text, command, parsed[CommandParam.EQPID]);
		Console.WriteLine("Ping 127.0.0.1: " + PingUtil.CheckPing("127.0.0.1"));
	}
}
