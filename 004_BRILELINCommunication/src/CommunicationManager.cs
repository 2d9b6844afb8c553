/*
 * Keeps a named set of Communicator connections and raises each connection's events again as its
 * own, so callers subscribe once on the manager. Add builds and starts a Communicator, and Remove
 * unhooks and stops one. A lock on the dictionary guards adding and removing entries.
 * Pending-callback counts from each connection are stored per name and summed before they are
 * passed on. GetInstance hands out one shared object created on first use, although the public
 * constructor also allows separate managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRILELIN.Communication
{
    /// <summary>
    /// CommunicationManager Class
    /// 
    /// Managing All Clients based Communicator Class
    /// </summary>
    public class CommunicationManager
    {
        /// <summary>
        /// Raised with an empty name and the total count summed across connections, not the count
        /// of the connection that changed.
        /// </summary>
        public event WaitCallBackCountChangedEventHandler WaitCallBackCountChangedEvent;
        public event ConnetionStateChangeEventHandler Connected;
        public event ConnetionStateChangeEventHandler Disconnected;
        public event MessageReceivedEventHandler MessageReceived;
        public event LogEventHandler LogEvent;

        private static CommunicationManager m_Singleton = null;
        private Dictionary<string, Communicator> m_CommList = null;

        /// <summary>
        /// Instance 만 내부적으로 생성됨
        /// </summary>
        public static CommunicationManager GetInstance()
        {
            if (m_Singleton == null)
            {
                m_Singleton = new CommunicationManager();
            }

            return m_Singleton;
        }

         private Dictionary<string, int> callBackList = new Dictionary<string, int>();
        private void comm_WaitCallBackCountChangedEvent(string name, int count)
        {
            if (this.WaitCallBackCountChangedEvent != null)
            {
                lock (callBackList)
                {
                    if (!this.callBackList.ContainsKey(name))
                    {
                        this.callBackList.Add(name, count);
                    }

                    this.callBackList[name] = count;
                    // For example, after "A" reports 2 and "B" reports 3 the total is 5, and when
                    // "A" then reports 0 it becomes 3. Counts are stored only while some handler
                    // is subscribed, because the whole update sits inside the null check.
                    int total = this.callBackList.Values.Sum();
                    foreach (WaitCallBackCountChangedEventHandler handler in this.WaitCallBackCountChangedEvent.GetInvocationList())
                    {
                        // BeginInvoke calls each subscriber asynchronously, so the lock is held
                        // only while the calls are dispatched, not while handlers run.
                        handler.BeginInvoke("", total, null, null);
                    }
                }
            }
        }

        private void comm_Connected(string name)
        {
            if (this.Connected != null)
            {
                this.Connected(name);
            }
        }

        private void comm_Disconnected(string name)
        {
            if (this.Disconnected != null)
            {
                this.Disconnected(name);
            }       
        }

        private void comm_MessageReceived(string name, string command, Dictionary<string, string> args)
        {
            if (this.MessageReceived != null)
            {
                this.MessageReceived(name, command, args);
            }
        }

        private void comm_LogEvent(string name, string log)
        {
            if (this.LogEvent != null)
            {
                this.LogEvent(name, log);
            }
        }

        public CommunicationManager()
        {
            this.m_CommList = new Dictionary<string, Communicator>();
        }

        public void ServerListClear()
        {
            List<string> names;
            lock (m_CommList)
            {
                // Takes the names under the lock; each entry is then unhooked and stopped by
                // Remove outside it.
                names = this.m_CommList.Keys.ToList();
            }

            foreach (string name in names)
            {
                this.Remove(name);
            }
        }

        /// <summary>
        /// Stops every connection and empties the list without unhooking the manager's handlers, as
        /// Remove does. The loop reads the live collection outside the lock.
        /// </summary>
        public void Terminate()
        {
            foreach (Communicator cc in this.m_CommList.Values)
            {
                cc.Stop();
            }

            lock (this.m_CommList)
            {
                this.m_CommList.Clear();
            }
        }

        /// <summary>
        /// The manager's stored counts are not reset here. They change only when a connection
        /// raises its count event.
        /// </summary>
        public void ClearWaitCallBack()
        {
            foreach (Communicator cc in this.m_CommList.Values)
            {
                cc.ClearCallBack();
            }
        }
        /// <summary>
        /// Replaces any connection already under this name: Remove unhooks and stops the old one
        /// before the new one is stored, so Dictionary.Add does not meet that name. Handlers are
        /// attached before Start, so events raised while starting reach the manager.
        /// </summary>
        public void Add(string name, string ipAddress, int portNo = Communicator.DefaultPortNo, int timeout = 5000)
        {
            Communicator cc = new Communicator(ipAddress, portNo, timeout, 120000);

            cc.Name = name;
            cc.WaitCallBackCountChangedEvent += new WaitCallBackCountChangedEventHandler(comm_WaitCallBackCountChangedEvent);
            cc.Connected += new ConnetionStateChangeEventHandler(comm_Connected);
            cc.Disconnected += new ConnetionStateChangeEventHandler(comm_Disconnected);
            cc.MessageReceived += new MessageReceivedEventHandler(comm_MessageReceived);
            cc.LogEvent += new LogEventHandler(comm_LogEvent);
   
            this.Remove(name);

            lock (this.m_CommList)
            {
                this.m_CommList.Add(name, cc);
            }

            cc.Start();
        }

        /// <summary>
        /// Does nothing for a null or unknown name. Unsubscribing with new delegate objects works
        /// because delegates compare equal when they name the same method on the same target. Stop
        /// runs after the lock is released.
        /// </summary>
        public void Remove(string name)
        {
            if (name == null) return;

            Communicator cc = null;

            lock (this.m_CommList)
            {
                if (this.m_CommList.ContainsKey(name))
                {
                    cc = this.m_CommList[name];
                    this.m_CommList.Remove(name);
                }
            }

            if (cc != null)
            {
                cc.WaitCallBackCountChangedEvent -= new WaitCallBackCountChangedEventHandler(comm_WaitCallBackCountChangedEvent);
                cc.Connected -= new ConnetionStateChangeEventHandler(comm_Connected);
                cc.Disconnected -= new ConnetionStateChangeEventHandler(comm_Disconnected);
                cc.MessageReceived -= new MessageReceivedEventHandler(comm_MessageReceived);
                cc.LogEvent -= new LogEventHandler(comm_LogEvent);

                cc.Stop();
            }
        }

        /// <summary>
        /// Throws a plain Exception for an unknown name instead of returning null, so call IsExist
        /// first when absence is expected.
        /// </summary>
        public Communicator this[string name]
        {
            get
            {
                if (this.m_CommList.ContainsKey(name))
                    return m_CommList[name];

                throw new Exception("No Communicator, Name=" + name);
            }
        }

        public bool IsExist(string name)
        {
            return this.m_CommList.ContainsKey(name);
        }

        /// <summary>
        /// Returns a new list, so later Add or Remove calls do not change it.
        /// </summary>
        public IList<Communicator> GetServerList()
        {
            return this.m_CommList.Values.ToList();
        }
    }

}
