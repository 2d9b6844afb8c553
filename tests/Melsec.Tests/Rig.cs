using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using McPlc;
using SELTEVIA.MelsecQ;
using SELTEVIA.MelsecQ.Model;
using Xunit;

// The driver keeps its tag map in process-wide singletons: one driver at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melsec.Tests
{
    /// <summary>
    /// A McPlc stand-in on a free loopback port and a driver initialized with a tag map and started.
    /// </summary>
    internal sealed class Rig : IDisposable
    {
        public static readonly string Home = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string LogDir = Path.Combine(Path.GetTempPath(), "Melsec.Tests.log");

        public readonly McPlcServer Plc = new McPlcServer();
        public readonly MelsecComunicator Driver = new MelsecComunicator();
        public readonly AutoResetEvent Connected = new AutoResetEvent(false);
        public readonly AutoResetEvent Disconnected = new AutoResetEvent(false);
        public readonly BlockingCollection<McMessage> Events = new BlockingCollection<McMessage>();
        public readonly ConcurrentQueue<string> Log = new ConcurrentQueue<string>();

        public Rig(string map = "McTagMap.xml")
        {
            Plc.Start();
            Driver.Connected += info => Connected.Set();
            Driver.Disconnected += info => Disconnected.Set();
            Driver.LogEvent += (level, time, name, text) => Log.Enqueue(level + " " + name + " " + text);
            Driver.McMessageChangedEvent += m => Events.Add(m);
            Start(map);
        }

        public void Start(string map = "McTagMap.xml")
        {
            Driver.Initialize(Path.Combine(Home, map), LogDir, "127.0.0.1", Plc.Port.ToString());
            Driver.Start();
            Assert.True(Connected.WaitOne(5000), "not connected");
            WaitPolls();
        }

        /// <summary>Lets a few poll passes go by, so the first (priming) pass is over.</summary>
        public void WaitPolls()
        {
            int seen = Plc.Requests.Count;
            SpinWait.SpinUntil(() => Plc.Requests.Count >= seen + 4, 3000);
        }

        /// <summary>The next change event of this message name, skipping others; null after 5 s.</summary>
        public McMessage WaitEvent(string name)
        {
            McMessage m;
            while (Events.TryTake(out m, 5000))
            {
                if (m.Name == name) return m;
            }
            return null;
        }

        public void Dispose()
        {
            Driver.Stop();
            Plc.Stop();
        }
    }
}
