/*
 * Tracks pending transaction keys with the time each was added and raises ReplyTimeout once for
 * every key older than timeOut. A 500 ms timer scans the table under syncRoot, removes expired
 * keys and raises the event for each of them after releasing the lock. Remove drops a key when its
 * reply arrives. Start and Stop control the timer, Stop also empties the table, and Reset empties
 * it without stopping the timer.
 */
using System;
using System.Collections.Generic;
using System.Timers;

namespace BRILELIN.Communication {
    internal class TransactionManager {
        public delegate void ReplyTimeoutEventHandler(string guid);
        public event ReplyTimeoutEventHandler ReplyTimeout;

        private Dictionary<string, DateTime> _transactions = new Dictionary<string, DateTime>();
        /// <summary>
        /// Example: a key added at time T is reported on the first 500 ms scan after T+300 s, so
        /// between T+300 s and about T+300.5 s.
        /// </summary>
        private int timeOut = 300 * 1000; //5min
        private System.Timers.Timer timer;
        private object syncRoot = new object();
        public bool Enabled {
            get { return timer.Enabled; }
        }

        public TransactionManager() {
            timer = new System.Timers.Timer(500);
            timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
        }

        public void Start() {
            timer.Start();
        }

        public void Stop() {            
            timer.Stop();
            lock (syncRoot) {
                _transactions.Clear();
            }
        }

        public void Reset() {
            lock (syncRoot) {
                _transactions.Clear();                
            }
        }


        /// <summary>
        /// Dictionary.Add throws on a duplicate key; Communicator passes a new GUID each time.
        /// </summary>
        public void Add(String callBack) {
            lock (syncRoot) {
                _transactions.Add(callBack, DateTime.Now);
            }
        }

        public void Remove(String callBack) {
            lock (syncRoot) {
                _transactions.Remove(callBack);
            }
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e) {
            if (_transactions.Count == 0)
                return;

            try {
                List<string> list = new List<string>();

                lock (syncRoot) {
                    foreach (string dueTime in _transactions.Keys) {
                        TimeSpan elapsedDateTime =  (DateTime.Now - _transactions[dueTime]);

                        if (elapsedDateTime.TotalMilliseconds > timeOut) {
                            list.Add(dueTime);
                        }
                    }

                    // Keys are removed after the scan because changing a Dictionary while
                    // enumerating its keys throws.
                    foreach (string guid in list) {
                        _transactions.Remove(guid);
                    }
                }

                // Raised outside syncRoot: the handler locks the callback list, which senders hold
                // while they take syncRoot.
                foreach (string guid in list) {
                    if (ReplyTimeout != null)
                        ReplyTimeout(guid);
                }
            }
            catch (Exception) {}           
        }
    }
}
