/*
 * Wraps a Client connection in a named request and reply channel. Start begins transaction timing
 * and opens the socket, and the Send helpers pass key/value arguments through
 * Command.GetCommandMessage as UTF-8 text. Received bytes are decoded and split back into a
 * command and arguments. A request sent with a callback carries a new GUID under CALLBACK, kept in
 * both _callbackList and the TransactionManager; whichever comes first, a matching reply, a
 * transaction timeout or a link-test check, removes it and runs the callback once. While
 * connected, a timer probes a quiet link with LINKTEST_REQ, and link-test messages never reach
 * MessageReceived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using Calmefen.Common.Communication;
using System.Threading.Tasks;

namespace BRILELIN.Communication
{
    public class Communicator
    {
        public const int DefaultPortNo = 8000;

        public string IpAddress { get; internal set; }
        public int PortNo { get; internal set; }
        /// <summary>
        /// Set only by the connect and disconnect handlers, which check it first, so repeated
        /// notifications of the same state raise Connected or Disconnected only once.
        /// </summary>
        public bool IsConnected { get; internal set; }

        /// <summary>
        /// Passed as the first argument of every event raised here and written into each send log
        /// line.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Holds the same pending keys as _callbackList; SendCommand, the reply path and the
        /// timeout path change both together while holding the _callbackList lock.
        /// </summary>
        TransactionManager transactionMgr = new TransactionManager();


        public event ConnetionStateChangeEventHandler Connected;
        public event ConnetionStateChangeEventHandler Disconnected;
        public event MessageReceivedEventHandler MessageReceived;
        public event LogEventHandler LogEvent;

        /// <summary>
        /// Raised with the new pending count after each add or remove, while the _callbackList lock
        /// is still held, so senders and the receive path wait on it while a handler runs.
        /// </summary>
        public event WaitCallBackCountChangedEventHandler WaitCallBackCountChangedEvent;

        private Client m_Client;
        /// <summary>
        /// Tick count of the last received data or last link-test probe; checkLinkTest measures
        /// silence from here.
        /// </summary>
        private int m_LastTime = Environment.TickCount;
        private int m_LinkTestPeriod = 2 * 60 * 1000;

        private System.Timers.Timer m_LinkTestTimer;

        /// <summary>
        /// Pending callbacks keyed by the GUID sent as CALLBACK; the dictionary is also the lock
        /// that guards itself and the matching transactionMgr entries.
        /// </summary>
        private Dictionary<string, CallBackHandler> _callbackList = new Dictionary<string, CallBackHandler>();

        /// <summary>
        /// timeout goes to Client.Timeout; linkTestTimeout becomes the link-test period, and a
        /// value of 0 leaves the timer ticking every 1 ms but makes checkLinkTest do nothing.
        /// </summary>
        public Communicator(string ipAddress, int portNo = DefaultPortNo, int timeout = 5000, int linkTestTimeout = 2*60*1000)
        {
            IsConnected = false;

            IpAddress = ipAddress;
            PortNo = portNo;


            m_Client = new Client();
            m_Client.Connected += m_Client_Connected;
            m_Client.Disconnected += m_Client_Disconnected;
            m_Client.DataReceived += m_Client_DataReceived;
            m_Client.LogEvent += m_Client_LogEvent;
            m_Client.Timeout = timeout;


            m_LinkTestPeriod = linkTestTimeout;

            m_LinkTestTimer = new System.Timers.Timer();
            m_LinkTestTimer.AutoReset = true;
            // Example: with the default 120000 ms the timer fires every 120001 ms, so if nothing
            // arrives after connecting, the first tick already finds at least a full period of
            // silence; data arriving mid-interval pushes the probe to a later tick, up to about
            // two periods.
            m_LinkTestTimer.Interval = m_LinkTestPeriod + 1;
            // The timer runs only between the Connected and Disconnected notifications.
            m_LinkTestTimer.Stop();
            m_LinkTestTimer.Elapsed += m_LinkTestTimer_Elapsed;

        }

        void m_LinkTestTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            checkLinkTest();
        }

        void m_Client_LogEvent(string log)
        {
            if (LogEvent != null)
            {
                LogEvent(Name, log);
            }            
        }

        /// <summary>
        /// Ends a pending request as a timeout; the TransactionManager and checkLinkTest both call
        /// it. The callback is taken out under the lock but invoked after it is released, with
        /// "TimtOut" as the command and null arguments. If the key was already answered or cleared,
        /// nothing happens.
        /// </summary>
        void transactionMgr_ReplyTimeout(string guid)
        {
            CallBackHandler cb = null;
            lock (_callbackList)
            {
                if (_callbackList.ContainsKey(guid))
                {
                    // When the TransactionManager raised this, it has already dropped the key, and
                    // Dictionary.Remove on a missing key just returns false.
                    transactionMgr.Remove(guid);
                    cb = _callbackList[guid];                    
                    _callbackList.Remove(guid);
                    if (WaitCallBackCountChangedEvent != null)
                    {
                        WaitCallBackCountChangedEvent(Name, _callbackList.Count);
                    }
                }
            }

            try
            {
                if (cb != null)
                {
                    // BeginInvoke runs the callback on a thread pool thread; any exception from
                    // starting it is dropped by the empty catch, in which case the callback does
                    // not run.
                    cb.BeginInvoke(Name, "TimtOut", null, null, null);
                }
            }
            catch { }
        }

        void m_Client_DataReceived(string address, byte[] buf)
        {
            string cmd;
            Dictionary<string, string> args;

            // Any received data counts as activity, including link-test replies, and delays the
            // next probe.
            m_LastTime = Environment.TickCount;

            string message = UTF8Encoding.UTF8.GetString(buf);

            Command.GetCommandData(message, out cmd, out args);
            // A peer's probe is answered at once, and both link-test commands stop here without
            // touching callbacks or MessageReceived.
            if (cmd.Equals("LINKTEST_REQ"))
            {
                SendLinkTestReply();
                return;
            }
            else if (cmd.Equals("LINKTEST_RPY"))
            {
                return;
            }

            // A reply echoes the GUID under CALLBACK; only the first message with that key finds
            // an entry, and later ones skip straight to MessageReceived.
            if (args.ContainsKey("CALLBACK"))
            {
                string callbackkey = args["CALLBACK"];
                CallBackHandler cb = null;
                lock (_callbackList)
                {
                    if (_callbackList.ContainsKey(callbackkey))
                    {
                        transactionMgr.Remove(callbackkey);
                        cb = _callbackList[callbackkey];
                        _callbackList.Remove(callbackkey);
                        if (WaitCallBackCountChangedEvent != null)
                        {
                            WaitCallBackCountChangedEvent(Name, _callbackList.Count);
                        }
                    }
                }

                try
                {
                    if (cb != null)
                    {
                        // Unlike a timeout, the callback gets the received command and its
                        // arguments.
                        cb.BeginInvoke(Name, cmd, args, null, null);
                    }
                }
                catch { }
            }

            // Raised for every other message, whether or not a callback matched; running it on a
            // task lets this method return without waiting for the handler.
            if (MessageReceived != null)
            {
                Task.Factory.StartNew(() =>
                {
                    MessageReceived(Name, cmd, args);
                });
            }
        }

        void m_Client_Disconnected(string address)
        {
            if (IsConnected)
            {
                IsConnected = false;
                // Stopping the timer here means no probes or link-test expiries happen while
                // disconnected.
                m_LinkTestTimer.Stop();

                if (Disconnected != null)
                {
                    Disconnected(Name);
                }
            }
        }

        void m_Client_Connected(string address)
        {
            if (!IsConnected)
            {
                IsConnected = true;
                m_LinkTestTimer.Start();

                if (Connected != null)
                {
                    Connected(Name);
                }
            }
        }

        /// <summary>
        /// Each call adds one ReplyTimeout subscription and each Stop removes one.
        /// </summary>
        public void Start()
        {
            transactionMgr.ReplyTimeout += transactionMgr_ReplyTimeout;
            transactionMgr.Start();
            m_Client.Open(IpAddress, PortNo);
        }

        /// <summary>
        /// Stops the TransactionManager and empties its table, then closes the client;
        /// _callbackList is left as it is until a reply, a link-test check or ClearCallBack removes
        /// its entries.
        /// </summary>
        public void Stop()
        {
            transactionMgr.ReplyTimeout -= transactionMgr_ReplyTimeout;
            transactionMgr.Stop();
            
            m_Client.Close();
        }

        /// <summary>
        /// UnicodeEncoding.UTF8 is the shared UTF-8 encoding. Locking m_Client keeps sends from
        /// callers, the link-test timer and the receive path from overlapping. Any exception is
        /// logged and reported as false.
        /// </summary>
        private bool Send(string data)
        {
            try
            {
                byte[] buf = UnicodeEncoding.UTF8.GetBytes(data);

                lock (m_Client)
                {
                    return m_Client.Send(buf);
                }
            }
            catch (Exception ex)
            {
                this.m_Client_LogEvent(ex.ToString());
            }

            return false;
        }

        /// <summary>
        /// Drops every callback without invoking it; the matching transactionMgr entries stay, and
        /// when they expire the timeout handler finds no key and does nothing.
        /// </summary>
        public void ClearCallBack()
        {
            lock (_callbackList)
            {
                _callbackList.Clear();               
            }
        }

        /// <summary>
        /// Example: with a 120000 ms period and the last data at tick 1000, a tick at 121500 sees
        /// 120500 ≥ 120000. It sends a probe, restarts the window and ends every pending callback
        /// as a timeout. Keys are copied under the lock and handled outside it, because
        /// transactionMgr_ReplyTimeout takes the same lock.
        /// </summary>
        private void checkLinkTest()
        {
            if (m_LinkTestPeriod > 0 && (Environment.TickCount - m_LastTime) >= m_LinkTestPeriod)
            {
                m_LastTime = Environment.TickCount;
                SendLinkTestRequest();                
                List<string> keys;
                lock (_callbackList)
                {
                    keys = _callbackList.Keys.ToList();
                }
                foreach (string key in keys)
                {
                    transactionMgr_ReplyTimeout(key);
                }
            }
        }

        public int GetWaitCallBackCount()
        {
            lock (_callbackList)
            {
                return _callbackList.Count;
            }
        }

        /// <summary>
        /// With a callback, a new GUID is added to the caller's args as CALLBACK and registered in
        /// both maps before sending, so even an immediate reply finds it. A failed send leaves the
        /// registration in place to end later as a timeout. Without a callback, args may be null,
        /// as the link-test and server-state requests pass.
        /// </summary>
        public bool SendCommand(string command, Dictionary<string, string> args, CallBackHandler callback = null)
        {
            string callbackkey;
            if (callback != null)
            {
                Guid guid = Guid.NewGuid();
                callbackkey = guid.ToString();

                args.Add("CALLBACK", callbackkey);

                lock (_callbackList)
                {
                    transactionMgr.Add(callbackkey);
                    _callbackList.Add(callbackkey, callback);
                    if (WaitCallBackCountChangedEvent != null)
                    {
                        WaitCallBackCountChangedEvent(Name, _callbackList.Count);
                    }
                }
            }
            if (Send(Command.GetCommandMessage(command, args)))
            {
                this.m_Client_LogEvent(
                        string.Format("[SENT] {0}, Command={1}, Args=[{2}]", Name, command, FormatArgsForLog(args))
                  );
                return true;
            }
            else
            {
                this.m_Client_LogEvent(
                        string.Format("[SEND FAIL]: {0}, Command={1}, Args=[{2}]", Name, command, FormatArgsForLog(args))
                    );
            }
            return false;
        }

        /// <summary>
        /// Masks values whose key ends with PASSWORD in any case, so DB_PASSWORD=abc is logged as
        /// DB_PASSWORD=****; other pairs are logged as key=value joined by ", ".
        /// </summary>
        private static string FormatArgsForLog(Dictionary<string, string> args)
        {
            if (args == null)
                return "";

            return string.Join(", ", args.Select(pair => pair.Key + '=' +
                (pair.Key != null && pair.Key.EndsWith("PASSWORD", StringComparison.OrdinalIgnoreCase) ? "****" : pair.Value)));
        }

        public bool SendBRILELINCurrentStateRequest(string eqpid, CallBackHandler callback = null)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("EQPID", eqpid);

            return SendCommand("BRILELIN_CURR_STATE_REQ", args, callback);
        }

        /// <summary>
        /// No arguments and no callback, so a reply reaches callers only through MessageReceived.
        /// </summary>
        public bool SendBRILELINServerStateRequest()
        {
            return SendCommand("SVR_STATE_REQ", null);
        }

        public bool SendBRILELINStartRequest(string eqpid, string filename, string datasource, string database, string userid, string password, CallBackHandler callback = null)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("EQPID", eqpid);
            args.Add("FILENAME", filename);
            args.Add("DB_DATASOURCE", datasource);
            args.Add("DB_DATABASE", database);
            args.Add("DB_USERID", userid);
            args.Add("DB_PASSWORD", password);

            return SendCommand("BRILELIN_START_REQ", args, callback);
        }

        public bool SendBRILELINStopRequest(string eqpid, CallBackHandler callback = null)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("EQPID", eqpid);

            return SendCommand("BRILELIN_STOP_REQ", args, callback);
        }

        public bool SendBRILELINRestartRequest(string eqpid, string filename, string datasource, string database, string userid,
                                            string password, CallBackHandler callback = null)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("EQPID", eqpid);
            args.Add("FILENAME", filename);
            args.Add("DB_DATASOURCE", datasource);
            args.Add("DB_DATABASE", database);
            args.Add("DB_USERID", userid);
            args.Add("DB_PASSWORD", password);

            return SendCommand("BRILELIN_RESTART_REQ", args, callback);
        }

        /// <summary>
        /// The callback comes before customLibFile and has no default, so callers must pass it,
        /// even as null.
        /// </summary>
        public bool SendReloadCustomLib(string eqpid, string deplySvrIp, string deploySvrPath, string deploySvrUserId,
                                        string deploySvrPassword, string deploySvrPassive,
                                        CallBackHandler callback, string customLibFile)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("EQPID", eqpid);
            args.Add("DEPLOY_SVR_IP", deplySvrIp);
            args.Add("DEPLOY_SVR_PATH", deploySvrPath);
            args.Add("DEPLOY_SVR_USERID", deploySvrUserId);
            args.Add("DEPLOY_SVR_PASSWORD", deploySvrPassword);
            args.Add("DEPLOY_SVR_USEPASV", deploySvrPassive);
            args.Add("DEPLOY_SVR_CUSLIB_FILES", customLibFile);

            return SendCommand("BRILELIN_RELOAD_DLL_REQ", args, callback);
        }
  
        /// <summary>
        /// Sent without a callback, as are the state, process, DB and failover messages below.
        /// </summary>
        public bool SendNotifyInfo(string guid, string message, string userId, string eqpId)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("USERID", userId);
            args.Add("GUID", guid);
            args.Add("MESSAGE", message);
            args.Add("EQPID", eqpId);

            return SendCommand("NOTIFY_DB_CHANGED", args);
        }
        public bool SendBRILELINDeployRequest(string eqpid, string deplySvrIp, string deploySvrPath, string deploySvrUserId, string deploySvrPassword, string deploySvrPassive, CallBackHandler callback = null)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("EQPID", eqpid);
            args.Add("DEPLOY_SVR_IP", deplySvrIp);
            args.Add("DEPLOY_SVR_PATH", deploySvrPath);
            args.Add("DEPLOY_SVR_USERID", deploySvrUserId);
            args.Add("DEPLOY_SVR_PASSWORD", deploySvrPassword);
            args.Add("DEPLOY_SVR_USEPASV", deploySvrPassive);

            return SendCommand("BRILELIN_DEPLOY_REQ", args, callback);
        }

        public bool SendBRILELINDeployAndRestartRequest(string eqpid, string filename,
                                                    string deplySvrIp, string deploySvrPath, string deploySvrUserId, string deploySvrPassword,
                                                    string datasource, string database, string userid, string password, CallBackHandler callback = null)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("EQPID", eqpid);
            args.Add("FILENAME", filename);

            args.Add("DEPLOY_SVR_IP", deplySvrIp);
            args.Add("DEPLOY_SVR_PATH", deploySvrPath);
            args.Add("DEPLOY_SVR_USERID", deploySvrUserId);
            args.Add("DEPLOY_SVR_PASSWORD", deploySvrPassword);


            args.Add("DB_DATASOURCE", datasource);
            args.Add("DB_DATABASE", database);
            args.Add("DB_USERID", userid);
            args.Add("DB_PASSWORD", password);

            return SendCommand("BRILELIN_DEPLOYNRESTART_REQ", args, callback);
        }
        
        public bool SendBRILELINCurrentState(string eqpid, string BRILELINState, string controlMode, string eqState)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("EQPID", eqpid);
            args.Add("BRILELIN_STATE", BRILELINState);
            args.Add("CONTROL_MODE", controlMode);
            args.Add("EQ_STATE", eqState);

            return SendCommand("BRILELIN_CURR_STATE", args);
        }


        public bool SendBRILELINAppProcessInfo(string eqpid, string filefullpath, string pid)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("EQPID", eqpid);
            args.Add("PID", pid);
            args.Add("FILEFULLPATH", filefullpath);

            return SendCommand("EISAPP_PROCESS_INFO", args);
        }

        public bool SendDBInfo(string ip, string path, string userId, string password, bool usePassive)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("DB_DATASOURCE", ip);
            args.Add("DB_DATABASE", path);
            args.Add("DB_USERID", userId);
            args.Add("DB_PASSWORD", password);

            return SendCommand("BRILELIN_DBINFO", args);
        }

        public bool SendFailoverInfo(string name, string originTarget, string target)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("AGENT_NAME", name);
            args.Add("ORIGIN_TARGET", originTarget);
            args.Add("TARGET", target);

            return SendCommand("BRILELIN_FAILOVERINFO", args);
        }

        /// <summary>
        /// Link-test messages go through SendCommand, so they are logged like any other command.
        /// </summary>
        public bool SendLinkTestRequest()
        {
            return SendCommand("LINKTEST_REQ", null);
        }

        public bool SendLinkTestReply()
        {
            return SendCommand("LINKTEST_RPY", null);
        }

    }
}
