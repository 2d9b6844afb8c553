/*
 * Tracks sent request messages, keyed by SystemBytes, until a reply is matched or the T3 limit
 * passes. Add records a request with its send time, Remove and Reset drop entries, and
 * IsOpenTransaction lets a caller match an incoming reply and recover the request's MessageTag.
 * Between Start and Stop, a 100 ms timer scans the table on a thread-pool thread. It raises
 * ReplyTimeout for each entry older than t3 milliseconds and then removes that entry, so table
 * changes are done under syncRoot.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using SELTEVIA.Hsms.SECSII;
using SELTEVIA.Hsms.Events;

namespace SELTEVIA.Hsms
{
    [Serializable]
    class HsmsTransactionManager
    {
        /// <summary>
        /// Raised from the timer thread with the timed-out request; exceptions thrown by handlers
        /// are swallowed.
        /// </summary>
        public event EventHandler<ReplyTimeoutEventArgs> ReplyTimeout;
        /// <summary>
        /// Transaction 처리 확인
        /// </summary>
        public bool Enabled 
        { 
            get
            {
                return timer.Enabled;
            }
        }

        private object syncRoot = new object();
        private Dictionary<uint, HsmsTransaction> _transactions = new Dictionary<uint, HsmsTransaction>();
        private System.Timers.Timer timer;
        private int t3 = 45000;

        public HsmsTransactionManager(int t3)
        {
            this.t3 = t3;
            // The 100 ms interval limits how late a timeout is noticed: with t3 = 45000, an entry
            // is reported on the first tick after 45000 ms have passed, up to about 100 ms later.
            timer = new System.Timers.Timer(100);
            timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
        }

        public void Start()
        {
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
            lock (syncRoot)
            {
                _transactions.Clear();
            }
        }

        public void Reset()
        {
            lock (syncRoot)
            {
                _transactions.Clear();
            }
        }

        public void Add(SecsMessage request)
        {
            SecsMessage message = CopyUtil.DeepCopy<SecsMessage>(request);
            lock (syncRoot)
            {
                // Dictionary.Add throws ArgumentException when an entry with the same SystemBytes
                // is already open, and SentTime is taken here, so the T3 countdown starts at this
                // call.
                _transactions.Add(message.SystemBytes, new HsmsTransaction(DateTime.Now, message));
            }
        }

        public void Remove(uint systemBytes)
        {
            lock (syncRoot)
            {
                _transactions.Remove(systemBytes);
            }
        }

        public bool IsOpenTransaction(uint systemBytes, out object requestMessageTag)
        {
            requestMessageTag = null;
            lock (syncRoot)
            {
                try
                {
                    if (_transactions.ContainsKey(systemBytes))
                    {
                        requestMessageTag = _transactions[systemBytes].Request.MessageTag;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_transactions.Count == 0) return;

            List<uint> timeover;

            try
            {
                lock (syncRoot)
                {
                    timeover = new List<uint>();

                    foreach(uint key in _transactions.Keys)
                    {
                        // Age is measured from SentTime to now on each tick, and an entry counts
                        // as timed out only once its age is strictly greater than t3.
                        if((DateTime.Now - _transactions[key].SentTime).TotalMilliseconds > this.t3)
                        {
                            // Keys are collected first because removing from the dictionary while
                            // enumerating its Keys would throw.
                            timeover.Add(key);
                        }
                    }

                    if(timeover.Count > 0)
                    {
                        foreach(uint key in timeover)
                        {
                            if (ReplyTimeout != null)
                            {
                                try
                                {
                                    // The handler runs while syncRoot is held, so other threads
                                    // calling Add, Remove or IsOpenTransaction wait until it
                                    // returns.
                                    ReplyTimeout(this, new ReplyTimeoutEventArgs(_transactions[key].Request));
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // Removal happens whether or not a handler exists or throws, so a
                            // request is not reported twice.
                            _transactions.Remove(key);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }

    class HsmsTransaction
    {
        public DateTime SentTime { get; private set; }
        public SecsMessage Request { get; private set; }
        public SecsMessage Reply { get; set; }

        public HsmsTransaction(DateTime sentTime, SecsMessage request)
        {
            this.SentTime = sentTime;
            this.Request = request;
        }
    }
}
