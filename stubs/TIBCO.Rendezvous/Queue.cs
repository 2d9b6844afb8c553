// Stand-in for the TIBCO.Rendezvous managed API: event queues, dispatchers and listeners.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace TIBCO.Rendezvous
{
    public class Queue
    {
        private readonly BlockingCollection<Action> events = new BlockingCollection<Action>();

        public string Name { get; set; } = string.Empty;
        public int Count => events.Count;

        internal void Post(Action action) => events.Add(action);

        /// <summary>Waits for the next event and runs it.</summary>
        public void Dispatch() => events.Take()();

        /// <summary>Runs the next event if one comes within the timeout; false when none came.</summary>
        public bool TimedDispatch(double timeout)
        {
            if (!events.TryTake(out Action action, TimeSpan.FromSeconds(timeout))) return false;
            action();
            return true;
        }
    }

    /// <summary>A thread that dispatches one queue until destroyed.</summary>
    public class Dispatcher
    {
        private readonly Thread thread;
        private volatile bool running = true;

        public Dispatcher(Queue queue)
        {
            Queue = queue;
            thread = new Thread(() =>
            {
                while (running) { try { queue.TimedDispatch(0.2); } catch (ThreadAbortException) { return; } catch (Exception) { } }
            }) { IsBackground = true, Name = "Dispatcher " + queue.Name };
            thread.Start();
        }

        public Queue Queue { get; }

        public void Destroy() { running = false; if (Thread.CurrentThread != thread) thread.Join(1000); }
    }

    public class Listener
    {
        public Listener(Queue queue, MessageReceivedEventHandler callback, Transport transport, string subject, object closure)
        {
            if (queue == null || transport == null || string.IsNullOrEmpty(subject)) throw new RendezvousException("Invalid listener arguments");
            Queue = queue; Callback = callback; Transport = transport; Subject = subject; Closure = closure;
            transport.AddListener(this);
        }

        public Queue Queue { get; }
        public Transport Transport { get; }
        public string Subject { get; }
        public object Closure { get; }
        internal MessageReceivedEventHandler Callback { get; }

        /// <summary>Posts a received message to the listener's queue.</summary>
        internal void Post(Message message) => Queue.Post(() => Callback?.Invoke(this, new MessageReceivedEventArgs(message, Closure)));

        public void Destroy() => Transport.RemoveListener(this);
    }

    /// <summary>
    /// Certified delivery (confirmations, ledger) is absent here, so this acts as a plain Listener,
    /// unlike TIBCO.Rendezvous's CMListener.
    /// </summary>
    public class CMListener : Listener
    {
        public CMListener(Queue queue, MessageReceivedEventHandler callback, CMTransport transport, string subject, object closure)
            : base(queue, callback, transport, subject, closure) { }
    }
}
