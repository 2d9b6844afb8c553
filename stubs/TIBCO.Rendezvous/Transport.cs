// Stand-in for the TIBCO.Rendezvous managed API: transports (plain, certified, distributed queue).
// A NetTransport is one client of the relay on 127.0.0.1 (Relay.cs); subjects match token-wise with '*' and '>'.
using System;
using System.Collections.Generic;
using System.Threading;

namespace TIBCO.Rendezvous
{
    public abstract class Transport
    {
        private readonly List<Listener> listeners = new List<Listener>();
        private readonly Dictionary<string, Action<Message>> inboxes = new Dictionary<string, Action<Message>>();
        private static int inboxNumber;

        public abstract void Send(Message message);

        public virtual void Destroy() { lock (listeners) listeners.Clear(); }

        public string CreateInbox() => "_INBOX." + Guid.NewGuid().ToString("N") + "." + Interlocked.Increment(ref inboxNumber);

        /// <summary>Sends the request from a private inbox and waits for the first reply; null when none came within the timeout.</summary>
        public virtual Message SendRequest(Message request, double timeout)
        {
            Message reply = null;
            using (ManualResetEventSlim got = new ManualResetEventSlim())
            {
                string inbox = CreateInbox();
                lock (inboxes) inboxes[inbox] = m => { reply = m; got.Set(); };
                try
                {
                    request.ReplySubject = inbox;
                    Send(request);
                    got.Wait(TimeSpan.FromSeconds(timeout));
                }
                finally { lock (inboxes) inboxes.Remove(inbox); }
            }
            return reply;
        }

        public virtual void SendReply(Message reply, Message request)
        {
            if (string.IsNullOrEmpty(request?.ReplySubject)) throw new RendezvousException("Request has no reply subject");
            reply.SendSubject = request.ReplySubject;
            Send(reply);
        }

        internal virtual void AddListener(Listener listener) { lock (listeners) listeners.Add(listener); }
        internal virtual void RemoveListener(Listener listener) { lock (listeners) listeners.Remove(listener); }

        /// <summary>Hands a message that came off the wire to the waiting request or to every listener whose subject matches.</summary>
        internal void Deliver(Message message)
        {
            Action<Message> waiter;
            lock (inboxes) inboxes.TryGetValue(message.SendSubject, out waiter);
            if (waiter != null) { waiter(message); return; }
            Listener[] targets;
            lock (listeners) targets = listeners.ToArray();
            foreach (Listener l in targets)
                if (SubjectMatches(l.Subject, message.SendSubject)) l.Post(message);
        }

        /// <summary>'*' matches one token, '>' the rest (one token or more).</summary>
        public static bool SubjectMatches(string pattern, string subject)
        {
            string[] p = pattern.Split('.'), s = (subject ?? "").Split('.');
            for (int i = 0; i < p.Length; i++)
            {
                if (p[i] == ">") return s.Length > i;
                if (i >= s.Length || (p[i] != "*" && p[i] != s[i])) return false;
            }
            return p.Length == s.Length;
        }
    }

    public class NetTransport : Transport
    {
        private readonly RelayClient client;
        private readonly Message advisory;

        /// <param name="daemon">"tcp:PORT" or "tcp:HOST:PORT" (default 7500, host 127.0.0.1); the relay is started in this process when none answers.</param>
        public NetTransport(string service, string network, string daemon)
        {
            Service = service ?? ""; Network = network ?? ""; Daemon = daemon ?? "";
            string[] parts = Daemon.Split(':');
            string host = "127.0.0.1";
            int port = 7500;
            foreach (string part in parts)
                if (int.TryParse(part, out int p)) port = p;
                else if (part.Length > 0 && part != "tcp") host = part;
            client = new RelayClient(host, port, Service, Deliver);
            advisory = new Message { SendSubject = "_RV.INFO.SYSTEM.RELAY.CONNECTED" };
            advisory.AddField("ADV_CLASS", "INFO");
            advisory.AddField("ADV_SOURCE", "SYSTEM");
            advisory.AddField("ADV_NAME", "RELAY.CONNECTED");
            advisory.AddField("service", Service);
            advisory.AddField("daemon", host + ":" + port);
            advisory.AddField("time", DateTime.UtcNow);
        }

        public string Service { get; }
        public string Network { get; }
        public string Daemon { get; }
        public string Description { get; set; } = string.Empty;

        public override void Send(Message message)
        {
            if (string.IsNullOrEmpty(message.SendSubject)) throw new RendezvousException("Message has no send subject");
            client.Send(message);
        }

        /// <summary>A new listener on a matching _RV subject gets the connect advisory.</summary>
        internal override void AddListener(Listener listener)
        {
            base.AddListener(listener);
            if (SubjectMatches(listener.Subject, advisory.SendSubject)) listener.Post(advisory);
        }

        public override void Destroy() { base.Destroy(); client.Close(); }
    }

    /// <summary>Certified delivery: here carried like the plain transport it wraps.</summary>
    public class CMTransport : Transport
    {
        public CMTransport(NetTransport transport, string cmName)
        {
            NetTransport = transport; Name = cmName;
        }

        /// <summary>The ledger and old-message settings have no effect here.</summary>
        public CMTransport(NetTransport transport, string cmName, bool requestOld, string ledgerName, bool syncLedger) : this(transport, cmName) { }

        public NetTransport NetTransport { get; }
        public string Name { get; }

        public override void Send(Message message) => NetTransport.Send(message);
        public override Message SendRequest(Message request, double timeout) => NetTransport.SendRequest(request, timeout);
        internal override void AddListener(Listener listener) => NetTransport.AddListener(listener);
        internal override void RemoveListener(Listener listener) => NetTransport.RemoveListener(listener);
        public override void Destroy() => NetTransport.Destroy();
    }

    public class CMQueueTransport : CMTransport
    {
        public CMQueueTransport(NetTransport transport, string cmName) : base(transport, cmName) { }
    }
}
