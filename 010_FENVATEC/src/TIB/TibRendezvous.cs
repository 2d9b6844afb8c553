/*
 * Wraps a TIBCO Rendezvous connection for one process. It picks a server from a list, opens the
 * shared Rendezvous environment, builds a reliable, certified or distributed-queue transport, and
 * attaches a system listener plus one listener per entry in Listeners. Incoming messages are
 * wrapped in XmlMessage, held for a reply deadline when they carry a reply subject, and surfaced
 * through events; the events run on the Parent control's thread when Parent is set. Outgoing
 * traffic goes through SendMessage, which routes to SendReply, SendRequest or Send, each
 * optionally run on a background task. The pending-request dictionary ties the two paths together:
 * an entry added on receipt is cleared when a matching message is sent, or when its timer expires,
 * which raises OnTimeout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using TIBCO.Rendezvous;
using Message = TIBCO.Rendezvous.Message;

namespace FENVATEC.TIB
{
    public class TibRendezvous
    {
        #region Static
        /// <summary>
        /// Static, so one flag guards the process-wide Rendezvous environment for every instance;
        /// Open and Close turn repeated calls into no-ops instead of nesting them.
        /// </summary>
        private static bool IsOpen { get; set; } = false;

        /// <summary>
        /// Start and Restart call this with no logger, so they fall back to XLogger.Instance;
        /// calling it again while the flag is set returns at once.
        /// </summary>
        public static void Open(XLogger logger = null)
        {
            if (IsOpen) return;
            try
            {
                IsOpen = true;
                // The logger is resolved inside the try so that a failure in Environment.Open can
                // be logged through it before being rethrown.
                if (logger == null) logger = XLogger.Instance;
                logger.Info("TIBCO.Rendezvous.Environment.Open()");
                TIBCO.Rendezvous.Environment.Open();
            }
            catch (Exception ex)
            {
                logger?.Fatal(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Stop does not call this, so the environment stays open across Stop and Start cycles
        /// until a caller closes it explicitly after all instances have stopped.
        /// </summary>
        public static void Close(XLogger logger = null)
        {
            if (!IsOpen) return;
            try
            {
                IsOpen = false;
                if (logger == null) logger = XLogger.Instance;
                logger.Info("TIBCO.Rendezvous.Environment.Close()");
                TIBCO.Rendezvous.Environment.Close();
            }
            catch (Exception ex)
            {
                logger?.Fatal(ex);
                throw ex;
            }
        }
        #endregion

        #region Delegate
        /// <summary>
        /// Lets Start and Restart pick one of the three start methods by transport type and then
        /// call it through one variable.
        /// </summary>
        private delegate void ServiceStartHandler();

        public delegate void OnTransportHandler(TibRendezvous sender, XmlMessage xmlMessage);
        /// <summary>
        /// Used to type the callback of a raw Listener; ListenerInfo-based delegates below carry
        /// the wrapper that owns the listener.
        /// </summary>
        public delegate void OnListenerHandler(Listener sender, XmlMessage xmlMessage);
        /// <summary>
        /// The sender is the ListenerInfo that received the message, or null when the message is
        /// the reply to this instance's own SendRequest.
        /// </summary>
        public delegate void OnListenerInfoHandler(ListenerInfo sender, XmlMessage xmlMessage);
        public delegate void OnListenerInfoEventHandler(ListenerInfo sender, TibRendezvousEventArgs args);
        /// <summary>
        /// Carries both timeout errors, with Source set to "S10001" or "S10002", and exceptions
        /// caught while a SendRequest runs on a background task.
        /// </summary>
        public delegate void OnExceptionHandler(TibRendezvous sender, XmlMessage xmlMessage, Exception ex);
        #endregion

        #region Events
        public event EventHandler OnStarted;
        public event EventHandler OnStoped;
        public event OnTransportHandler OnSend;
        public event OnTransportHandler OnSent;
        /// <summary>
        /// Fires for messages arriving on any listener and also for replies obtained by
        /// SendRequest; a null sender tells the two apart.
        /// </summary>
        public event OnListenerInfoHandler OnReceived;
        /// <summary>
        /// Raised for an incoming request whose reply was not sent in time, for a SendRequest that
        /// got no reply, and for failures inside a threaded SendRequest.
        /// </summary>
        public event OnExceptionHandler OnTimeout;
        public event OnListenerInfoEventHandler OnEvent;
        #endregion

        #region Constructors

        /// <summary>
        /// Keeps the logger from the property initializer, XLogger.Instance; a call with no
        /// arguments binds to this overload, not the optional-parameter one below.
        /// </summary>
        public TibRendezvous() { }

        public TibRendezvous(XLogger logger = null)
        {
            Logger = logger ?? XLogger.Instance;
        }

        /// <summary>
        /// The given server becomes the current one, but Start still advances through
        /// NextServerInfo. For example, with ServerInfos [A, B] and serverInfo A, Start connects to
        /// B; with an empty list, NextServerInfo returns null without touching ServerInfo, so the
        /// given server is used.
        /// </summary>
        public TibRendezvous(ServerInfo serverInfo, XLogger logger = null) : this()
        {
            try
            {
                Logger = logger ?? XLogger.Instance;
                ServerInfo = serverInfo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Raises
        /// <summary>
        /// Each Raise method follows one pattern: return when there are no subscribers, post the
        /// event with BeginInvoke when Parent lives on another thread, otherwise invoke it
        /// synchronously on the calling thread.
        /// </summary>
        private void Raise_OnStarted()
        {
            try
            {
                if (OnStarted == null) return;
                // BeginInvoke does not wait, so handlers on the UI thread run after this method
                // returns and may still be running while the transport continues.
                if (Parent != null && Parent.InvokeRequired)
                    Parent.BeginInvoke(OnStarted, this, new EventArgs());
                else
                    OnStarted?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void Raise_OnStoped()
        {
            try
            {
                if (OnStoped == null) return;
                if (Parent != null && Parent.InvokeRequired)
                    Parent.BeginInvoke(OnStoped, this, new EventArgs());
                else
                    OnStoped?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void Raise_OnSend(XmlMessage xmlMessage)
        {
            try
            {
                if (OnSend == null) return;
                if (Parent != null && Parent.InvokeRequired)
                    Parent.BeginInvoke(OnSend, this, xmlMessage);
                else
                    OnSend?.Invoke(this, xmlMessage);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs for every completed send, reply or request, so it is also the point where a
        /// received request stops waiting for its reply.
        /// </summary>
        private void Raise_OnSent(XmlMessage xmlMessage)
        {
            try
            {
                // Removal happens before the subscriber check, so the pending entry and its timer
                // are cleared even when nobody listens to OnSent. The key is the TransactionID of
                // the outgoing message, so a reply clears the entry only when it carries the same
                // TransactionID as the request it answers.
                SendRequestMessage_Remove(xmlMessage);

                if (OnSent == null) return;
                if (Parent != null && Parent.InvokeRequired)
                    Parent.BeginInvoke(OnSent, this, xmlMessage);
                else
                    OnSent?.Invoke(this, xmlMessage);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void Raise_OnReceived(ListenerInfo sender, XmlMessage xmlMessage)
        {
            try
            {
                // Logged before the subscriber check so every received message and every
                // SendRequest reply leaves a trace.
                Logger.Info($"SendSubject='{xmlMessage.SendSubject}', ReplySubject='{xmlMessage.ReplySubject}', SendRequestFlag='{xmlMessage.SendRequestFlag}'");

                if (OnReceived == null) return;
                if (Parent != null && Parent.InvokeRequired)
                    Parent.BeginInvoke(OnReceived, sender, xmlMessage);
                else
                    OnReceived?.Invoke(sender, xmlMessage);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void Raise_OnEvent(ListenerInfo sender, TibRendezvousEventArgs args)
        {
            try
            {
                if (OnEvent == null) return;
                if (Parent != null && Parent.InvokeRequired)
                    Parent.BeginInvoke(OnEvent, sender, args);
                else
                    OnEvent?.Invoke(sender, args);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The catch variable is named ex1 because ex is already the parameter holding the error
        /// being reported.
        /// </summary>
        private void Raise_OnTimeout(XmlMessage xmlMessage, Exception ex)
        {
            try
            {
                if (OnTimeout == null) return;
                if (Parent != null && Parent.InvokeRequired)
                    Parent.BeginInvoke(OnTimeout, this, xmlMessage, ex);
                else
                    OnTimeout?.Invoke(this, xmlMessage, ex);
            }
            catch (Exception ex1)
            {
                throw ex1;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Servers tried in order by NextServerInfo; Start moves one step through this list on
        /// every call.
        /// </summary>
        public List<ServerInfo> ServerInfos { get; protected set; } = new List<ServerInfo>();
        public ServerInfo ServerInfo { get; protected set; } = null;
        /// <summary>
        /// Replaced by each start method and set back to null by ServiceStop; the send methods use
        /// it without a null check, so they need a started service.
        /// </summary>
        public Transport Transport { get; set; } = null;
        /// <summary>
        /// Filled by the caller before Start; the entries survive ServiceStop and receive a fresh
        /// Rendezvous listener on each start.
        /// </summary>
        public List<ListenerInfo> Listeners { get; protected set; } = new List<ListenerInfo>();
        /// <summary>
        /// The listener on the Rendezvous advisory subjects, rebuilt on every start.
        /// </summary>
        public ListenerSystem ListenerSystem { get; set; } = null;
        public XLogger Logger { get; set; } = XLogger.Instance;
        /// <summary>
        /// When set, events are marshalled onto this control's thread so WinForms handlers can
        /// touch controls directly.
        /// </summary>
        public Control Parent { get; set; } = null;

        /// <summary>
        /// When true, the send methods return before the transport call finishes and report the
        /// outcome only through events and the callback.
        /// </summary>
        public bool UseThreadSend { get; set; } = true;

        /// <summary>
        /// Received requests still waiting for a reply, keyed by the TransactionID from their XML
        /// payload, each with a running timer.
        /// </summary>
        public Dictionary<string, XmlMessage> SendRequestMessages { get; protected set; } = new Dictionary<string, XmlMessage>();
        /// <summary>
        /// Passed to XmlMessage.TimerStart when a received request is added to SendRequestMessages.
        /// </summary>
        [DefaultValue(30)]
        public int SendRequestTime { get; set; } = 30;              //20200505 : SendRequest 타임오버 시간
        /// <summary>
        /// Passed as the timeout of Transport.SendRequest, which the Rendezvous API takes in
        /// seconds.
        /// </summary>
        [DefaultValue(30)]
        public int SendReplyTime { get; set; } = 30;                //20200501 : SendRequest 예약 시간
        #endregion

        #region Rendezvous Start&Stop
        // 설명   : TIBCO.RV 수신
        // 변경일 : 2019.10.17
        public void Start()
        {
            try
            {
                Logger.Info();
                // Called on every Start, so each Start connects to the next server in ServerInfos,
                // which makes repeated Starts rotate through the list; the first Start takes the
                // first entry.
                NextServerInfo();   //ServerInfo가 할당되지 않으면 서버 목록상에서 첫서버가 할당됨
                // Nothing starts when ServerInfos is empty and no ServerInfo was given to the
                // constructor.
                if(ServerInfo == null) return;

                Open();

                    ServiceStartHandler ssHandler = null;
                    switch (ServerInfo.TransportType)   //실제 시작된 TransportType임
                    {
                        case TransportType.Reliable:
                            ssHandler = new ServiceStartHandler(RMServiceStart);
                            break;
                        case TransportType.Certiry:
                            ssHandler = new ServiceStartHandler(CMServiceStart);
                            break;
                        case TransportType.Distributed:
                            ssHandler = new ServiceStartHandler(DQServiceStart);
                            break;
                    }
                    // Each start method begins with ServiceStop, so this call also tears down any
                    // transport and listeners left from a previous start.
                    ssHandler();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 설명   : TIBCO.RV 수신
        // 변경일 : 2019.10.17
        public void Restart()
        {
            try
            {
                Logger.Info();
                // Unlike Start, this keeps the current server and only picks one when none is set,
                // so a Restart reconnects to the same server.
                if(ServerInfo == null) NextServerInfo();   //ServerInfo가 할당되지 않으면 서버 목록상에서 첫서버가 할당됨
                if(ServerInfo == null) return;

                Open();

                    ServiceStartHandler ssHandler = null;
                    switch (ServerInfo.TransportType)
                    {
                        case TransportType.Reliable:
                            ssHandler = new ServiceStartHandler(RMServiceStart);
                            break;
                        case TransportType.Certiry:
                            ssHandler = new ServiceStartHandler(CMServiceStart);
                            break;
                        case TransportType.Distributed:
                            ssHandler = new ServiceStartHandler(DQServiceStart);
                            break;
                    }
                    ssHandler();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 설명   : TIBCO.RV 정지
        // 변경일 : 2019.10.17
        public void Stop()
        {
            Logger.Info();
            // Leaves the static environment open; Close is a separate call.
            ServiceStop();
        }

        // 설명   : TIBCO.RV(Reliable Msg) 시작
        // 변경일 : 2019.10.17
        private void RMServiceStart()
        {
            try
            {
                // Stops any previous session first so listeners are not attached twice and the old
                // transport is destroyed before being replaced.
                ServiceStop();
                Logger.Info();

                Logger.Info($"NetTransport({ServerInfo.Service}, {ServerInfo.Network}, {ServerInfo.Daemon})");
                NetTransport netTransport = new NetTransport(ServerInfo.Service, ServerInfo.Network, ServerInfo.Daemon);
                Transport = netTransport;

                #region System Listener
                ListenerSystem listenerSystem = new ListenerSystem();
                listenerSystem.Name = "SYSTEM";
                // Wildcard subject that matches the five-element advisory subjects Rendezvous
                // publishes under the _RV prefix.
                listenerSystem.Subject = "_RV.*.*.*.*";
                ListenerSystem = listenerSystem;

                Queue queueSystem = new Queue();
                queueSystem.Name = listenerSystem.Name;
                // The system listener's callback is the ListenerSystem's own ReceivedMessage,
                // which hands messages on through the OnReceivedMessage and OnReceivedEvent events
                // wired up below.
                Listener listenerS = new Listener(queueSystem, listenerSystem.ReceivedMessage, Transport, listenerSystem.Subject, null);
                Logger.Info($"Listener({queueSystem.GetType().Name}, ReceivedMessage, {listenerS?.Transport.GetType().Name}, {listenerS.Subject}, null)");

                listenerSystem.Logger = Logger;
                listenerSystem.Listener = listenerS;
                listenerSystem.OnReceivedMessage += OnReceivedMessage;
                listenerSystem.OnReceivedEvent += OnReceivedEvent;

                listenerSystem.QueueDispatch(-1);
                #endregion

                foreach (ListenerInfo item in Listeners)
                {
                    // Only the first listener with a subject sets the description, because later
                    // passes find it non-empty; a null subject writes an empty string, which lets
                    // the next listener try again.
                    if (string.IsNullOrEmpty(netTransport.Description)) netTransport.Description = item.Subject ?? "";

                    Queue queue = new Queue();
                    queue.Name = item.Name;
                    Listener listener = new Listener(queue, item.ReceivedMessage, Transport, item.Subject, null);
                    Logger.Info($"Listener({queue.GetType().Name}, ReceivedMessage, {listener?.Transport.GetType().Name}, {listener.Subject}, null)");

                    item.Logger = Logger;
                    item.Listener = listener;
                    // ServiceStop removes these handlers before disposing, so subscribing again
                    // here on each start does not stack duplicate handlers.
                    item.OnReceivedMessage += OnReceivedMessage;
                    item.OnReceivedEvent += OnReceivedEvent;

                    item.QueueDispatch(-1);
                }

                // Raised only after every listener is dispatching; an exception in any earlier
                // step skips it.
                Raise_OnStarted();
            }
            catch (RendezvousException ex)
            {
                Logger.Fatal(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
                throw ex;
            }
        }

        // 설명   : TIBCO.RV(Certified Msg) 시작
        // 변경일 : 2019.10.17
        private void CMServiceStart()
        {
            try
            {
                // Same teardown as the reliable path, so switching transport type between starts
                // leaves no listener on the old transport.
                ServiceStop();
                Logger.Info();

                Logger.Info($"NetTransport({ServerInfo.Service}, {ServerInfo.Network}, {ServerInfo.Daemon})");
                NetTransport netTransport = new NetTransport(ServerInfo.Service, ServerInfo.Network, ServerInfo.Daemon);

                Logger.Info($"CMTransport(NetTransport, {ServerInfo.CMName}, {ServerInfo.RequestOld}, {ServerInfo.LedgerName}, {ServerInfo.SyncLedger})");
                // The certified transport is layered over the NetTransport using the name,
                // request-old flag, ledger file name and ledger sync flag from ServerInfo.
                CMTransport cmTransport = new CMTransport(netTransport, ServerInfo.CMName, ServerInfo.RequestOld, ServerInfo.LedgerName, ServerInfo.SyncLedger);
                Transport = cmTransport;

                #region System Listener
                ListenerSystem listenerSystem = new ListenerSystem();
                listenerSystem.Name = "SYSTEM";
                listenerSystem.Subject = "_RV.*.*.*.*";
                ListenerSystem = listenerSystem;

                Queue queueSystem = new Queue();
                Listener listenerS = new Listener(queueSystem, listenerSystem.ReceivedMessage, Transport, listenerSystem.Subject, null);
                Logger.Info($"Listener(Queue[{queueSystem.Name}], ReceivedMessage, {listenerS.Transport.GetType().ToString()}, {listenerS.Subject}, null)");

                listenerSystem.Listener = listenerS;
                listenerSystem.OnReceivedMessage += OnReceivedMessage;
                listenerSystem.OnReceivedEvent += OnReceivedEvent;

                listenerSystem.Dispatch();
                #endregion

                foreach (ListenerInfo item in Listeners)
                {
                    Queue queue = new Queue();
                    // Certified listeners are bound to the CMTransport rather than the base
                    // NetTransport so that delivery goes through certified messaging.
                    CMListener listener = new CMListener(queue, item.ReceivedMessage, cmTransport, item.Subject, null);
                    Logger.Info($"CMListener(Queue[{queue.Name}], ReceivedMessage, {listener.Transport.GetType().ToString()}, {listener.Subject}, null)");

                    item.Listener = listener;
                    item.OnReceivedMessage += OnReceivedMessage;
                    item.OnReceivedEvent += OnReceivedEvent;

                    item.Dispatch();
                }

                Raise_OnStarted();
            }
            catch (RendezvousException ex)
            {
                Logger.Fatal(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
                throw ex;
            }
        }

        // 설명   : TIBCO.RV(Distributed Msg) 시작
        // 변경일 : 2019.10.17
        private void DQServiceStart()
        {
            try
            {
                ServiceStop();
                Logger.Info();

                Logger.Info($"NetTransport({ServerInfo.Service}, {ServerInfo.Network}, {ServerInfo.Daemon})");
                NetTransport netTransport = new NetTransport(ServerInfo.Service, ServerInfo.Network, ServerInfo.Daemon);

                Logger.Info($"CMQueueTransport(NetTransport, {ServerInfo.CMName}, {ServerInfo.RequestOld}, {ServerInfo.LedgerName}, {ServerInfo.SyncLedger})");
                // The distributed-queue transport takes only the NetTransport and the CM name; the
                // other ServerInfo fields in the log line above are not passed.
                CMQueueTransport cmqTransport = new CMQueueTransport(netTransport, ServerInfo.CMName);
                Transport = cmqTransport;

                #region System Listener
                ListenerSystem listenerSystem = new ListenerSystem();
                listenerSystem.Name = "SYSTEM";
                listenerSystem.Subject = "_RV.*.*.*.*";
                ListenerSystem = listenerSystem;

                Queue queueSystem = new Queue();
                Listener listenerS = new Listener(queueSystem, listenerSystem.ReceivedMessage, Transport, listenerSystem.Subject, null);
                Logger.Info($"Listener(Queue[{queueSystem.Name}], ReceivedMessage, {listenerS.Transport.GetType().ToString()}, {listenerS.Subject}, null)");

                listenerSystem.Listener = listenerS;
                listenerSystem.OnReceivedMessage += OnReceivedMessage;
                listenerSystem.OnReceivedEvent += OnReceivedEvent;

                listenerSystem.Dispatch();
                #endregion

                foreach (ListenerInfo item in Listeners)
                {
                    Queue queue = new Queue();
                    // Each subject is joined to the distributed queue through a CMListener on the
                    // queue transport.
                    CMListener listener = new CMListener(queue, item.ReceivedMessage, cmqTransport, item.Subject, null);
                    Logger.Info($"CMListener(Queue[{queue.Name}], ReceivedMessage, {listener.Transport.GetType().ToString()}, {listener.Subject}, null)");

                    item.Listener = listener;
                    item.OnReceivedMessage += OnReceivedMessage;
                    item.OnReceivedEvent += OnReceivedEvent;

                    item.Dispatch();
                }

                Raise_OnStarted();
            }
            catch (RendezvousException ex)
            {
                Logger.Fatal(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
                throw ex;
            }
        }

        // 설명   : TIBCO.RV 정지
        private void ServiceStop()
        {
            try
            {
                Logger.Info();
                // The ListenerInfo objects are disposed but kept in Listeners, so the next start
                // can attach new Rendezvous listeners to the same entries.
                foreach (var item in Listeners)
                {
                    Logger.Debug($"Listener[{item.Subject}].Dispose");
                    item.OnReceivedMessage -= OnReceivedMessage;
                    item.OnReceivedEvent -= OnReceivedEvent;
                    item.Dispose();
                }

                if (ListenerSystem != null)
                {
                    ListenerSystem.OnReceivedMessage -= OnReceivedMessage;
                    ListenerSystem.OnReceivedEvent -= OnReceivedEvent;
                    ListenerSystem.Dispose();
                }

                // OnStoped is raised only when a transport existed, so calling Stop on an instance
                // that never started raises nothing.
                if (Transport != null)
                {
                    Logger.Debug("Transport.Destroy()");
                    Transport.Destroy();
                    // Cleared so a second ServiceStop, for example the one at the start of every
                    // start method, does not destroy the transport twice.
                    Transport = null;
                    Raise_OnStoped();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 설명   : TIBCO.RV 메시지 수신
        // 변경일 : 2019.10.17
        public void OnReceivedMessage(ListenerInfo sender, MessageReceivedEventArgs args)
        {
            try
            {
                Listener listener = sender.Listener;
                Message msg = args.Message;
                // Every listener, including the system one, funnels into this handler; the raw
                // message is wrapped once and the same XmlMessage goes to both the pending list
                // and OnReceived.
                XmlMessage xmlMessage = new XmlMessage(msg);

                // Registered before OnReceived fires, so a handler that replies at once finds the
                // entry in place and clears it.
                SendRequestMessage_Add(xmlMessage);

                Raise_OnReceived(sender, xmlMessage);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a bad message does not propagate back
                // into the listener's dispatch.
                Logger.Fatal(ex);
            }
        }

        // 설명   : SendRequest 메시지 대기목록에 추가
        // 변경일 : 2020.04.03
        // 변경내역 : 추가
        private void SendRequestMessage_Add(XmlMessage xmlMessage)
        {
            try
            {
                // A message without a TransactionID cannot be matched to a later reply, so it is
                // never tracked.
                if (string.IsNullOrEmpty(xmlMessage.XmlData.TransactionID)) return;
                if (SendRequestMessages == null) return;
                // A duplicate TransactionID keeps the first message and its timer; the later copy
                // is not tracked.
                if (SendRequestMessages.ContainsKey(xmlMessage.XmlData.TransactionID)) return;

                bool flag = false;
                // Only messages with a reply subject expect a reply; plain broadcasts are skipped.
                if (!string.IsNullOrEmpty(xmlMessage.Message.ReplySubject)) flag = true;

                if (!flag) return;

                SendRequestMessages.Add(xmlMessage.XmlData.TransactionID, xmlMessage);
                // The timeout handler is attached before the timer starts, so an expiry cannot
                // fire without it.
                xmlMessage.OnTimeOver += SendRequest_OnTimeover;
                xmlMessage.TimerStart(SendRequestTime);
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
            }
        }

        // 설명   : SendRequest 메시지 대기목록에 제거
        // 변경일 : 2020.04.03
        // 변경내역 : 추가
        private void SendRequestMessage_Remove(XmlMessage xmlMessage)
        {
            // Detaches the handler and stops the timer before removing the entry, so a stopped
            // request can no longer raise a timeout.
            try
            {
                if (string.IsNullOrEmpty(xmlMessage.XmlData.TransactionID)) return;
                if (SendRequestMessages == null) return;
                if (!SendRequestMessages.ContainsKey(xmlMessage.XmlData.TransactionID)) return;

                // The stored instance is used rather than the argument because the argument is
                // usually the outgoing reply, while the timer belongs to the received request.
                var msg = SendRequestMessages[xmlMessage.XmlData.TransactionID];
                msg.OnTimeOver -= SendRequest_OnTimeover;
                msg.TimerStop();

                SendRequestMessages.Remove(xmlMessage.XmlData.TransactionID);
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
            }
        }

        // 설명   : SendRequest 타임오버 이벤트
        // 변경일 : 2020.04.03
        // 변경내역 : 추가
        private void SendRequest_OnTimeover(object sender, EventArgs e)
        {
            XmlMessage xmlMessage = sender as XmlMessage;
            // The timer raises this with the XmlMessage as sender; any other sender is ignored.
            if (xmlMessage == null) return;
            if (SendRequestMessages.ContainsKey(xmlMessage.XmlData.TransactionID)) SendRequestMessages.Remove(xmlMessage.XmlData.TransactionID);

            // The "S10001" source marks a received request that was not answered within
            // SendRequestTime, as opposed to "S10002" for an own request that got no reply.
            Raise_OnTimeout(xmlMessage, new Exception("SendRequest Timeout: SendReply 메시지를 지정된 시간내에 전송하지 못하였습니다") { Source = "S10001"});
        }

        // 설명   : TIBCO.RV Event 수신
        // 변경일 : 2019.10.17
        public void OnReceivedEvent(ListenerInfo sender, TibRendezvousEventArgs args)
        {
            try
            {
                // Events are logged and forwarded without any change to the pending list.
                Logger.Debug(args.ToString());

                Raise_OnEvent(sender, args);
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
            }
        }
        #endregion

        #region Rendezvous Send&SendReply
        private ServerInfo NextServerInfo()
        {
            // An empty list leaves ServerInfo as it is and returns null.
            if (ServerInfos.Count == 0) return null;
            else if (ServerInfo == null) { ServerInfo = ServerInfos[0]; return ServerInfo; }

            // Worked example with ServerInfos [A, B, C]: current B gives index 1, advanced to 2,
            // so C; current C gives 3, wrapped to 0, so A; a current server not in the list gives
            // -1, reset to 0, so A.
            int idx = ServerInfos.IndexOf(ServerInfo);
            if (idx == -1) idx = 0;
            else idx++;

            if (idx >= ServerInfos.Count) idx = 0;

            ServerInfo = ServerInfos[idx];

            return ServerInfo;
        }

        // 설명   : TIBCO.RV(Reliable Msg) 메시지 송신
        // 변경일 : 2020.04.01
        // 변경내역 : 수신메시지 SendReply 송신 추가
        public XmlMessage SendMessage(XmlMessage xmlMessage, OnTransportHandler callback = null)
        {
            XmlMessage xmlResponse = null;
            try
            {
                // A null message returns null without raising any event.
                if (xmlMessage == null) return xmlResponse;

                // A reply is recognised by IsReply together with the reply subject of the request
                // it answers; without that subject it falls through to a plain or request send.
                if (xmlMessage.IsReply && !string.IsNullOrEmpty(xmlMessage?.RequestMessage?.ReplySubject)) //수신메시지로 회신메시지를 전송하고자 할때
                {
                    SendReply(xmlMessage, callback);
                    return xmlResponse;
                }
                else if (xmlMessage.SendRequestFlag)
                {
                    xmlResponse = SendRequest(xmlMessage, callback);
                }
                else
                {
                    Send(xmlMessage, callback);
                }

                // Non-null only for a SendRequest that ran synchronously and got a reply; replies
                // and plain sends always return null.
                return xmlResponse;
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
                throw ex;
            }
        }

        // 설명   : TIBCO.RV(Reliable Msg) 비지니스 로직 처리 후, SendRequest 메시지 송신
        // 변경일 : 2019.10.17
        public XmlMessage SendRequest(XmlMessage xmlMessage, OnTransportHandler callback = null)
        {
            XmlMessage xmlResponse = null;
            try
            {
                // Forced on so that the logs and any receiver of this XmlMessage see it as a
                // request even when SendRequest is called directly.
                xmlMessage.SendRequestFlag = true;

                #region SendRequest
                Message msg = xmlMessage.Message;

                // OnSend always fires before the transport call; OnSent follows only when the call
                // returns.
                Raise_OnSend(xmlMessage);

                if (UseThreadSend)
                {
                    // The task is not returned, so the caller gets null at once and receives the
                    // reply only through OnReceived and the callback; exceptions rethrown inside
                    // stay in the task and reach the caller only as OnTimeout.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            Logger.Debug($"SendSubject='{msg.SendSubject}', ReplySubject='{msg.ReplySubject}', SendRequestFlag='{xmlMessage.SendRequestFlag}'");
                            // Blocks this thread until a reply arrives or SendReplyTime seconds
                            // pass; the Rendezvous API returns null on timeout.
                            Message repmsg = Transport.SendRequest(msg, SendReplyTime);

                            // Raised before the reply is checked, so OnSent fires after the wait
                            // ends, whether or not a reply came back.
                            Raise_OnSent(xmlMessage);

                            if (repmsg == null)
                            {
                                Raise_OnTimeout(xmlMessage, new Exception("SendReply Timeout: SendReply 메시지를 지정된 시간내에 수신하지 못하였습니다") { Source = "S10002"});
                                return;
                            }

                            // The reply is linked to its request and marked as a reply, so passing
                            // it back into SendMessage would route it to SendReply.
                            xmlResponse = new XmlMessage(repmsg) { RequestMessage = xmlMessage, IsReply = true };
                            Raise_OnReceived(null, xmlResponse);
                            if (callback != null)
                            {
                                callback(this, xmlResponse);
                            }
                        }
                        catch (RendezvousException ex)
                        {
                            Logger.Fatal(ex);
                            // Transport errors in the background are reported as timeouts so
                            // subscribers have one place to see that the request failed.
                            Raise_OnTimeout(xmlMessage, ex);
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            Logger.Fatal(ex);
                            Raise_OnTimeout(xmlMessage, ex);
                            throw ex;
                        }
                    });
                }
                else
                {
                    Logger.Debug($"SendSubject='{msg.SendSubject}', ReplySubject='{msg.ReplySubject}', SendRequestFlag='{xmlMessage.SendRequestFlag}'");
                    // In synchronous mode the caller's thread blocks for up to SendReplyTime
                    // seconds.
                    Message repmsg = Transport.SendRequest(msg, SendReplyTime);

                    Raise_OnSent(xmlMessage);

                    if (repmsg == null)
                    {
                        Raise_OnTimeout(xmlMessage, new Exception("SendReply Timeout: SendReply 메시지를 지정된 시간내에 수신하지 못하였습니다") { Source = "S10002"});
                        return xmlResponse;
                    }

                    xmlResponse = new XmlMessage(repmsg) { RequestMessage = xmlMessage, IsReply = true };
                    Raise_OnReceived(null, xmlResponse);
                    if (callback != null) callback(this, xmlResponse);
                }
                #endregion
            }
            catch (RendezvousException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached only on the synchronous path with a reply, or on the threaded path where
            // xmlResponse is still null.
            return xmlResponse;
        }

        // 설명   : TIBCO.RV(Reliable Msg) 수신메시지 SendReply 전송
        // 변경일 : 2019.10.17
        //
        // 변경일 : 2020.04.03
        // 변경내역 : SendRequest 메시지 대기목록 제거
        public void SendReply(XmlMessage xmlMessage, OnTransportHandler callback = null)
        {
            try
            {
                Message reply = xmlMessage.Message;
                // RequestMessage must be set; its Message is the one being answered, and the
                // transport sends the reply to that message's reply subject.
                XmlMessage request = xmlMessage.RequestMessage;

                Raise_OnSend(xmlMessage);
                if (UseThreadSend)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            Logger.Debug($"SendSubject='{reply.SendSubject}', ReplySubject='{reply.ReplySubject}', SendRequestFlag='{xmlMessage.SendRequestFlag}'");
                            // Once this returns, Raise_OnSent clears the matching pending entry
                            // and stops its timer, which prevents an S10001 timeout.
                            Transport.SendReply(reply, request.Message);

                            Raise_OnSent(xmlMessage);

                            if (callback != null)
                            {
                                callback(this, xmlMessage);
                            }
                        }
                        catch (RendezvousException ex)
                        {
                            Logger.Fatal(ex);
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            Logger.Fatal(ex);
                            throw ex;
                        }
                    });
                }
                else
                {
                    Logger.Debug($"SendSubject='{reply.SendSubject}', ReplySubject='{reply.ReplySubject}', SendRequestFlag='{xmlMessage.SendRequestFlag}'");
                    Transport.SendReply(reply, request.Message);
                    Raise_OnSent(xmlMessage);

                    if (callback != null) callback(this, xmlMessage);
                }
            }
            catch (RendezvousException ex)
            {
                Logger.Fatal(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
                throw ex;
            }
        }

        // 설명   : TIBCO.RV(Reliable Msg) 메시지 송신
        // 변경일 : 2019.10.17
        public void Send(XmlMessage xmlMessage, OnTransportHandler callback = null)
        {
            try
            {
                #region Send
                Message msg = xmlMessage.Message;

                Raise_OnSend(xmlMessage);
                if (UseThreadSend)
                {
                    // This try sees only failures to schedule the task; errors from Transport.Send
                    // inside the task are logged there and stay in the task.
                    try
                    {
                        System.Threading.Tasks.Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                Logger.Debug($"SendSubject='{msg.SendSubject}', ReplySubject='{msg.ReplySubject}', SendRequestFlag='{xmlMessage.SendRequestFlag}'");
                                Transport.Send(msg);
                                Raise_OnSent(xmlMessage);
                                if (callback != null)
                                {
                                    callback(this, xmlMessage);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Fatal(ex);
                                // Runs on the background task, so the rethrow does not reach the
                                // caller of Send.
                                throw;
                            }
                        });
                    }
                    catch (RendezvousException ex)
                    {
                        Logger.Fatal(ex);
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        Logger.Fatal(ex);
                        throw ex;
                    }
                }
                else
                {
                    Logger.Debug($"SendSubject='{msg.SendSubject}', ReplySubject='{msg.ReplySubject}', SendRequestFlag='{xmlMessage.SendRequestFlag}'");
                    // Synchronous path: a transport error here propagates to the caller through
                    // the outer catch blocks after being logged.
                    Transport.Send(msg);
                    Raise_OnSent(xmlMessage);

                    if (callback != null) callback(this, xmlMessage);
                }
                #endregion
            }
            catch (RendezvousException ex)
            {
                Logger.Fatal(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
                throw ex;
            }
        }
        #endregion
    }
}
