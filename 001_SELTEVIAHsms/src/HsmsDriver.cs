/*
 * Runs one HSMS link over TCP and passes SECS-II messages between that link and the application
 * through events. The link is either dialed out (Active mode) or accepted by a listener; in both
 * cases one AsyncSocketClient carries it, and its Received event feeds Client_OnReceive. That
 * handler decodes each frame and branches three ways. Control messages drive the NOT_CONNECTED →
 * CONNECTED_NOT_SELECTED → CONNECTED_SELECTED state machine, stream 9 messages go to error
 * handling, and other data messages are queued for a background thread that validates them and
 * raises Received. Outgoing data goes from Send to a thread-pool item that assigns system bytes,
 * opens a reply transaction and writes the frame. Start must run before sending, because it builds
 * the client, listener, timers, transaction manager and system-byte source that every handler here
 * uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using SELTEVIA.Hsms.Events;
using SELTEVIA.Hsms.SECSII;
using SELTEVIA.Hsms.Logs;

namespace SELTEVIA.Hsms
{
    public class HsmsDriver
    {
        // for generating events on different thread
        SynchronizationContext synchronizationContext;

        #region define events
        /// <summary>
        /// Received is raised from a thread-pool drain loop in arrival order (see OnReceive) and
        /// never goes through synchronizationContext; the other events are raised through the On...
        /// methods below.
        /// </summary>
        public event EventHandler<ConnectEventArgs> Connected;
        public event EventHandler<DisconnectEventArgs> Disconnected;
        public event EventHandler<ReceiveEventArgs> Received;
        public event EventHandler<ReplyTimeoutEventArgs> ReplyTimeout;
        public event EventHandler<TransactionAbortEventArgs> TransactionAborted;
        public event EventHandler<ErrorReceiveEventArgs> ErrorReceived;
        public event EventHandler<TimeoutEventArgs> Timeout;
        public event EventHandler<SendCompleteEventArgs> SendCompleted;
        public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;
        #endregion

        /// <summary>
        /// Holds the single HSMS connection in both modes. In passive mode the listener hands each
        /// accepted socket to it through Accept, so IsConnected and every send go through this
        /// object.
        /// </summary>
        private AsyncSocketClient asyncClient = null;
        private AsyncSocketListener _asyncListener = null;
        /// <summary>
        /// Tracks primaries sent with the wait bit, keyed by system bytes. It is created in Start
        /// with T3 as the reply limit, started on entering Selected, and stopped in stopClient.
        /// </summary>
        private HsmsTransactionManager transactionMgr = null;
        private HsmsTimeOutManager timeoutMgr = null;
        /// <summary>
        /// Source of system bytes for outgoing primaries and control requests. It is reset on each
        /// new connection and is null until Start runs.
        /// </summary>
        private SystemBytesHandler sysByteMgr = null;

        /// <summary>
        /// The consumer thread for workList. Client_OnReceive is the producer, and the two
        /// coordinate with Monitor.Wait and Monitor.Pulse on workList itself.
        /// </summary>
        Thread thread;
        Queue<SecsMessage> workList = new Queue<SecsMessage>();
        /// <summary>
        /// True while a thread-pool loop is draining _receiveEventQueue; OnReceive reads it to
        /// decide whether a new drain loop is needed.
        /// </summary>
        private bool _isWorking = false;

        public HsmsDriver()
        {
            // If raising the priority class fails with Win32Exception, that is ignored, and
            // construction goes on at normal priority.
            using (var currentProc = Process.GetCurrentProcess())
            {
                // A user without the right to raise it (non-root under Mono) keeps the normal priority.
                try { currentProc.PriorityClass = ProcessPriorityClass.High; }
                catch (System.ComponentModel.Win32Exception) { }
            }
            // This is null on threads with no context, such as a plain console thread, and then
            // handlers run inline on the raising thread.
            synchronizationContext = SynchronizationContext.Current;
            // A default Configuration and Logger exist from construction, so logging calls and the
            // parameterless Start have objects to use even before Initialize.
            Configuration = new Configuration();
            Logger = new Logger();
        }

        ~HsmsDriver()
        {
            // Terminate discards every exception and Stop returns early when not started, so this
            // is harmless after an explicit Terminate.
            Terminate();
        }

        public uint GetCurrentSystemByte()
        {
            // Only valid after Start has created sysByteMgr; before that, sysByteMgr is null.
            return sysByteMgr.GetCurrentSystemByte();
        }

        private void startThread()
        {
            // Any previous consumer thread is stopped first, so repeated Starts leave only one
            // thread reading workList.
            stopThread();
            thread = new Thread(new ThreadStart(doWorkChack));
            // A background thread does not keep the process alive at exit.
            thread.IsBackground = true;
            thread.Start();
        }

        private void stopThread()
        {
            if (thread != null)
            {
                thread.Abort();
                thread = null;
            }
        }

        private void doWorkChack()
        {
            // The lock on workList is held while messages are handled. A Client_OnReceive that
            // wants to enqueue therefore waits until the current handling finishes.
            while (true)
            {
                lock (workList)
                {
                    // Re-checking in a loop means a wake-up with nothing queued goes back to
                    // waiting instead of dequeuing from an empty queue.
                    while (workList.Count == 0)
                    {
                        Monitor.Wait(workList);
                    }
                    // Exceptions from handling are logged inside the outer loop, so the thread
                    // keeps serving the queue after a failure.
                    try
                    {
                        driverLogEvent(string.Format("Queue Count for DataMessage [ {0} ]", workList.Count()));
                        for (int i = 0; i < workList.Count(); i++)
                        {
                            OnReceiveDataMessage(workList.Dequeue());
                        }
                    }
                    catch (Exception ex)
                    {
                        driverLogEvent(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Initialize Timer.
        /// </summary>
        private void InitializeTimer()
        {
            // The manager gets the timer parameters, LinkTestTimerCallback for the periodic
            // linktest, and a log sink. Expiries of the other timers arrive through TimeOutEvent,
            // handled below.
            timeoutMgr = new HsmsTimeOutManager(Configuration.CommParameters, LinkTestTimerCallback, timeOutLogEvent);
            // Every expiry is logged and raises Timeout first; then the switch reacts per timer.
            // Any exception thrown here, including one from startClient, is discarded by the empty
            // catch.
            timeoutMgr.TimeOutEvent += (type, interval) =>
            {
                try
                {
                    var log = string.Format("{0} time over. ({1})msec", type, interval);
                    driverLogEvent(string.Format("{0} Timeout", type));
                    Logger.Secs2(LogType.WARN, log);
                    OnTimeout(new TimeoutEventArgs(type));

                    switch (type)
                    {
                        // T5 is started only in Active mode (by Start and resetConnection), so
                        // this redials the remote address after the separation delay.
                        case TimerType.T5:
                            startClient();
                            break;
                        // T6 runs while a Select or Linktest request waits for its response.
                        // Expiry means the peer did not answer, and the link is torn down.
                        case TimerType.T6:
                            timeoutMgr.Stop(TimerType.T6);
                            resetConnection();
                            break;
                        // T7 is started when a connection is accepted and stopped by a Select
                        // request, so expiry means the peer never selected.
                        case TimerType.T7:
                            timeoutMgr.Stop(TimerType.T7);
                            resetConnection();
                            break;
                        // T8 is also given to the client as its Timeout in startClient; expiry
                        // here resets the link like T6 and T7.
                        case TimerType.T8:
                            timeoutMgr.Stop(TimerType.T8);
                            resetConnection();
                            break;
                        // Same action as LinkTestTimerCallback: T6 is armed before the request
                        // goes out, so a prompt response finds it running and stops it.
                        case TimerType.Linktest:
                            timeoutMgr.Start(TimerType.T6);
                            sendControlMessage(HsmsSessionType.LinktestReq);
                            break;
                    }
                }
                catch (Exception)
                {
                }
            };
        }

        public void Initialize(string messageFile, string configurationFile)
        {
            try
            {
                // Only a non-empty configuration path leads anywhere. With an empty path,
                // messageFile is not loaded either, and the default Configuration stays.
                if (!string.IsNullOrEmpty(configurationFile))
                {
                    Configuration = Configuration.Load(configurationFile);
                    Initialize(messageFile, Configuration);
                }

                return;
            }
            catch (Exception ex)
            {
                driverLogEvent("Initialize()", ex);
                throw ex;
            }
        }

        public void Initialize(string messageFile, Configuration configuration)
        {
            try
            {
                // Messages are loaded before the configuration is assigned, so a failed load
                // leaves the previous Configuration in place.
                MessageCollectionSet(messageFile);
                Configuration = configuration;
            }
            catch (Exception ex)
            {
                driverLogEvent("Initialize()", ex);
                throw ex;
            }
        }

        private void InitializeTransactionManager()
        {
            // T3 is read once here, so a changed T3 takes effect only on the next Start.
            transactionMgr = new HsmsTransactionManager(Configuration.CommParameters.T3);
            transactionMgr.ReplyTimeout += Transaction_ReplyTimeout;
        }

        public void InitializeLog()
        {
        }

        /// <summary>
        /// Initialize Logger.
        /// </summary>
        private void LoggerInitialize()
        {
        }

        /// <summary>
        /// Start.
        /// </summary>
        public void Start()
        {
            // The constructor always sets a Configuration; this guards against a null one produced
            // by Configuration.Load in Initialize.
            if (Configuration == null)
            {
                throw new InvalidOperationException("Configuration not initialized.");
            }

            Start(Configuration);
        }

        /// <summary>
        /// Start with configuration object.
        /// </summary>
        /// <param name="configuration"></param>
        public void Start(Configuration configuration)
        {
            try
            {
                // IsStarted becomes true only at the end of a successful Start. If any step below
                // throws, this guard will not block a retry.
                if (IsStarted)
                {
                    driverLogEvent("Driver already started.");
                    throw new InvalidOperationException("Driver already started.");
                }

                // The consumer thread must exist before any connection can deliver data messages.
                startThread();
                Configuration = configuration;

                // With synchronized events off, handlers run on the driver's internal threads.
                if (!Configuration.CommParameters.UseSyncronizedEvent)
                {
                    synchronizationContext = null;
                }
                Logger.Initialize(Configuration);

                driverLogEvent("Initialize()");

                // Every mode other than Active gets a listener. The client is built in both modes
                // because it carries the accepted socket too.
                if (Configuration.CommParameters.ConnectMode != ConnectMode.Active)
                    makeNewListener();

                // makeNewClient requires a non-empty RemoteAddress in every mode, including
                // passive, and throws InvalidOperationException otherwise.
                makeNewClient();

                // Timers, the transaction manager and the system-byte source are rebuilt on every
                // Start. The connect and accept handlers use all three, so they must exist before
                // the connect or listen below.
                InitializeTimer();
                InitializeTransactionManager();

                sysByteMgr = new SystemBytesHandler();

                IsInitialized = true;

                driverLogEvent("Start()");

                if (!IsInitialized)
                {
                    driverLogEvent("Driver not initialized.");
                    throw new InvalidOperationException("Driver not initialized.");
                }

                if (IsStarted)
                {
                    driverLogEvent("Driver already started.");
                    throw new InvalidOperationException("Driver already started.");
                }

                if (Configuration.CommParameters.ConnectMode == ConnectMode.Active)
                {
                    // T5 is armed before the first connect attempt, so a connection that never
                    // completes is retried when T5 expires.
                    timeoutMgr.Start(TimerType.T5);
                    startClient();
                }
                else
                {
                    startListener();
                }

                IsStarted = true;

                // Version comes from the executing assembly's metadata.
                Logger.Secs2(LogType.INFO, "Driver initialize. Version({0})", Assembly.GetExecutingAssembly().GetName().Version);
                Logger.Secs2(LogType.INFO, string.Format("Driver start. {0} {1}:{2}",
                    Configuration.CommParameters.ConnectMode,
                    Configuration.CommParameters.RemoteAddress,
                    Configuration.CommParameters.PortNo));
            }
            catch (SocketException sex)
            {
                driverLogEvent("Start()", sex);
                throw sex;
            }
            catch (Exception ex)
            {
                driverLogEvent("Start()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Stop.
        /// </summary>
        public void Stop()
        {
            driverLogEvent("Stop()");

            // A second Stop, or a Stop before Start, only logs and returns.
            if (!IsStarted)
            {
                return;
            }

            // Cleared before closing anything, so Client_OnClose and stopClient see a stopped
            // driver, and neither redials nor closes a Selected link themselves.
            IsStarted = false;

            try
            {
                if (Configuration.CommParameters.ConnectMode != ConnectMode.Active)
                {
                    stopListener();
                }

                stopClient();

                Logger.Secs2(LogType.INFO, "Driver stop.");
                // The consumer thread is stopped last, after the socket, so no new work can be
                // queued to it.
                stopThread();
            }
            catch (Exception ex)
            {
                driverLogEvent("Stop()", ex);
            }
        }

        /// <summary>
        /// Start Client connection.
        /// </summary>
        private void startClient()
        {
            driverLogEvent("StartClient()");

            try
            {
                Logger.Secs2(LogType.INFO, string.Format("Try connect to {0}:{1}", Configuration.CommParameters.RemoteAddress, Configuration.CommParameters.PortNo));
                // T8 is handed to the client before connecting, so it applies to this connection
                // attempt.
                asyncClient.Timeout = Configuration.CommParameters.T8;
                // On success, Client_OnConnet continues the HSMS sequence by sending Select. A
                // failure is rethrown; when T5 triggered this call, the timer handler discards
                // that exception.
                asyncClient.Connect(Configuration.CommParameters.RemoteAddress, Configuration.CommParameters.PortNo);
            }
            catch (SocketException sex)
            {
                driverLogEvent("StartClient()", sex);
                throw sex;
            }
            catch (Exception ex)
            {
                driverLogEvent("StartClient()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Stop Client connection.
        /// </summary>
        private void stopClient()
        {
            driverLogEvent("StopClient()");

            try
            {
                // All timers and the transaction manager stop before the link is dropped, so no
                // expiry fires against a closing connection.
                timeoutMgr.StopAll();
                timeoutMgr.Stop(TimerType.Linktest);
                stopTransactionManager();

                // The action depends on the HSMS state. In NOT_CONNECTED nothing is sent or
                // closed, which is the path Client_OnClose takes after it sets that state.
                switch (_connectionState)
                {
                    // Not yet selected, so there is no session to separate; the socket is simply
                    // closed if still open.
                    case HsmsConnectionState.CONNECTED_NOT_SELECTED:
                        if (asyncClient.IsConnected)
                        {
                            driverLogEvent("Close client");
                            asyncClient.Close();
                        }
                        else
                        {
                            driverLogEvent("Async client is already disconnected.");
                        }
                        break;
                    case HsmsConnectionState.CONNECTED_SELECTED:
                        sendControlMessage(HsmsSessionType.SeparateReq);
                        // On Stop the peer closes the link on the Separate; a reset while started
                        // (T6, T8) closes it here, so T5 does not dial on a connected client.
                        if (IsStarted)
                        {
                            driverLogEvent("Close client");
                            asyncClient.Close();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                driverLogEvent("StopClient()", ex);
            }
        }

        /// <summary>
        /// Start listener connection.
        /// </summary>
        private void startListener()
        {
            driverLogEvent("StartListener()");

            try
            {
                Logger.Secs2(LogType.INFO, string.Format("Start Listen {0}", Configuration.CommParameters.PortNo));
                _asyncListener.Listen(Configuration.CommParameters.PortNo);
            }
            catch (SocketException sex)
            {
                driverLogEvent("StartListener()", sex);
                throw sex;
            }
            catch (Exception ex)
            {
                driverLogEvent("StartListener()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Stop Listener connection.
        /// </summary>
        private void stopListener()
        {
            driverLogEvent("StopListener()");

            try
            {
                // Exceptions are only logged, so Stop can continue and close the client after a
                // failure here.
                _asyncListener.Stop();
                driverLogEvent("Listener stopped.");
            }
            catch (Exception ex)
            {
                driverLogEvent("StopListener()", ex);
            }
        }

        /// <summary>
        /// Called only on entering the Selected state, from the Select request and Select response
        /// handlers.
        /// </summary>
        private void startTransactionManager()
        {
            driverLogEvent("Transaction manager start");
            transactionMgr.Start();
        }
        private void stopTransactionManager()
        {
            // Stopping only when Enabled lets resetConnection and Stop call this repeatedly
            // without acting twice.
            if (transactionMgr.Enabled)
            {
                driverLogEvent("Transaction manager stop");
                transactionMgr.Stop();
            }
        }

        /// <summary>
        /// The common tear-down for timeouts, Separate, rejected or failed Select, bad frames, and
        /// socket close.
        /// </summary>
        private void resetConnection()
        {
            driverLogEvent("ResetConnection()");
            stopClient();

            // Only Active mode redials, through T5. Passive mode waits for the listener's next
            // accept. After Stop, nothing restarts.
            if (IsStarted && Configuration.CommParameters.ConnectMode == ConnectMode.Active)
            {
                timeoutMgr.Start(TimerType.T5);
            }
        }

        public void Terminate()
        {
            try
            {
                // Both steps run inside one try, so an exception from Stop would skip
                // Logger.Terminate; all exceptions are discarded because this also runs from the
                // finalizer.
                Stop();
                Logger.Terminate();
            }
            catch (Exception)
            {
            }
        }

        private void OnReceiveControlMessage(HsmsHeader hsmsHeader)
        {
            driverLogEvent("OnReceiveControlMessage()");

            try
            {
                // The session type in the header picks the handler; data frames never reach here
                // because Client_OnReceive sends them elsewhere.
                HsmsSessionType type = hsmsHeader.SType;

                switch (type)
                {
                    case HsmsSessionType.SelectReq:
                        OnReceiveSelectRequest(hsmsHeader);
                        break;
                    case HsmsSessionType.SelectRsp:
                        OnReceiveSelectResponse(hsmsHeader);
                        break;
                    case HsmsSessionType.LinktestReq:
                        OnReceiveLinktesRequest(hsmsHeader);
                        break;
                    case HsmsSessionType.LinktestRsp:
                        OnReceiveLinktestResponse(hsmsHeader);
                        break;
                    case HsmsSessionType.SeparateReq:
                        OnReceiveSepareteRequest(hsmsHeader);
                        break;
                    // This driver does not support Deselect or Reject, so any such message resets
                    // the link as a protocol error.
                    case HsmsSessionType.DeselectReq:
                    case HsmsSessionType.DeselectRsp:
                    case HsmsSessionType.RejectReq:
                        driverLogEvent(string.Format("Received HSMS Control Message. SType({0}), SystemBytes({1})", hsmsHeader.SType, hsmsHeader.SystemBytes));
                        Logger.Hsms(LogType.INFO, "Received HSMS Control Message. SType({0}), SystemBytes({1})", hsmsHeader.SType, hsmsHeader.SystemBytes);
                        resetConnection();
                        break;
                    // An unknown session type is treated the same way: logged as WARN, then the
                    // link is reset.
                    default:
                        driverLogEvent(string.Format("Received HSMS Control Message. Unknown SType({0}), SystemBytes({1})", hsmsHeader.SType, hsmsHeader.SystemBytes));
                        Logger.Hsms(LogType.WARN, "Received HSMS Control Message. Unknown SType({0}), SystemBytes({1})", hsmsHeader.SType, hsmsHeader.SystemBytes);
                        resetConnection();
                        break;
                }
            }
            catch (Exception ex)
            {
                driverLogEvent("OnReceiveControlMessage()", ex);
            }
        }

        private void OnReceiveSelectRequest(HsmsHeader hsmsHeader)
        {
            driverLogEvent("Rcvd Select request, " + hsmsHeader.SystemBytes);

            // Only a first Select moves the link to Selected and starts the linktest timer and
            // transaction manager. A repeated Select while Selected is still answered, but changes
            // nothing.
            if (_connectionState.Equals(HsmsConnectionState.CONNECTED_NOT_SELECTED))
            {
                SetConnectionState(HsmsConnectionState.CONNECTED_SELECTED);
                timeoutMgr.Start(TimerType.Linktest);
                startTransactionManager();
            }

            // In passive mode this ends the T7 wait started on accept.
            timeoutMgr.Stop(TimerType.T7);

            // The response echoes the request's session id and system bytes, so the peer can match
            // it to its request.
            sendControlMessage(hsmsHeader.SessionId, HsmsSelectStatus.CommunicationEstablished, HsmsSessionType.SelectRsp, hsmsHeader.SystemBytes);
        }

        private void OnReceiveSelectResponse(HsmsHeader hsmsHeader)
        {
            driverLogEvent("Rcvd Select response, " + hsmsHeader.SystemBytes);

            // Ends the T6 wait that Client_OnConnet started with the Select request.
            timeoutMgr.Stop(TimerType.T6);

            // Both "established" and "already active" count as success; any other status resets
            // the link.
            if (hsmsHeader.SelectStatus == HsmsSelectStatus.CommunicationEstablished ||
                hsmsHeader.SelectStatus == HsmsSelectStatus.CommunicationAlreadyActive)
            {
                // The Selected transition runs only from NOT_SELECTED, so a duplicate response
                // does not restart the linktest timer or the transaction manager.
                if (_connectionState.Equals(HsmsConnectionState.CONNECTED_NOT_SELECTED))
                {
                    SetConnectionState(HsmsConnectionState.CONNECTED_SELECTED);
                    timeoutMgr.Start(TimerType.Linktest);
                    startTransactionManager();
                }
            }
            else
            {
                driverLogEvent(string.Format("Received Select response(failure). SelectStatus: {0}", hsmsHeader.SelectStatus));
                Logger.Hsms(LogType.INFO, "Received Select response(failure). SelectStatus: {0}", hsmsHeader.SelectStatus);
                Logger.Secs2(LogType.INFO, "Received Select response(failure). SelectStatus: {0}", hsmsHeader.SelectStatus);
                resetConnection();
            }
        }

        private void OnReceiveLinktesRequest(HsmsHeader hsmsHeader)
        {
            driverLogEvent("Rcvd Linktest request, " + hsmsHeader.SystemBytes);

            // An incoming linktest request counts as proof that the link is alive, so a pending T6
            // is stopped as well.
            timeoutMgr.Stop(TimerType.T6);
            // The response reuses the request's system bytes.
            sendControlMessage(HsmsSessionType.LinktestRsp, hsmsHeader.SystemBytes);
        }

        private void OnReceiveLinktestResponse(HsmsHeader hsmsHeader)
        {
            driverLogEvent("Rcvd Linktest response, " + hsmsHeader.SystemBytes);

            // Ends the T6 wait armed when this side sent its Linktest request.
            timeoutMgr.Stop(TimerType.T6);
        }

        private void OnReceiveSepareteRequest(HsmsHeader hsmsHeader)
        {
            driverLogEvent("Rcvd Separate request, " + hsmsHeader.SystemBytes);

            // Dropping to NOT_SELECTED before the reset makes stopClient take its close-socket
            // branch instead of sending a Separate request back.
            SetConnectionState(HsmsConnectionState.CONNECTED_NOT_SELECTED);
            resetConnection();
        }

        //목적 : 수신 메시지에 대한 모든 하위 처리담당.
        private void OnReceiveDataMessage(SecsMessage receivedMessage)
        {
            // Runs on the workList consumer thread. Checks are applied in order and the first
            // failure sends an error reply (SendErrorReply) and stops. The checks are: open
            // transaction for secondaries, registration in the message file, decode error text,
            // device id, then Validate. A message that passes is logged, may be auto-replied, and
            // is raised through Received.
            SecsMessage foundMessage = null;
            object obj;
            
            try
            {
                driverLogEvent("OnReceiveDataMessage(), " + getMessageInfo(receivedMessage));

                if (receivedMessage.IsSecondary)
                {
                    // A reply must match an open transaction by system bytes. The tag stored with
                    // the primary moves onto the reply, and the transaction is closed, so a second
                    // reply with the same bytes is logged as abnormal and dropped.
                    if (transactionMgr.IsOpenTransaction(receivedMessage.SystemBytes, out obj))
                    {
                        receivedMessage.MessageTag = obj;
                        transactionMgr.Remove(receivedMessage.SystemBytes);
                    }
                    else
                    {
                        driverLogEvent("Received abnormal secondary message.");
                        receivedMessage.Name = string.Format("{0}, not open transaction", receivedMessage.Name);
                        WriteSECSLog(LogType.WARN, receivedMessage);
                        Logger.Hsms(LogType.WARN, "Received abnormal secondary message. Message({0})", receivedMessage);
                        return;
                    }
                }

                // With no message file loaded, CheckRegisteredMessage returns None, so every
                // stream and function passes this check.
                var error = CheckRegisteredMessage(receivedMessage, out foundMessage);

                // When no definition matched, the received message stands in, so foundMessage is
                // not null from here on.
                foundMessage = foundMessage == null ? receivedMessage : foundMessage;

                if (error != ErrorCode.None)
                {
                    driverLogEvent(string.Format("Received message with error({0}).", error));
                    WriteSECSLog(LogType.WARN, receivedMessage);
                    Logger.Hsms(LogType.WARN, "Received message with error({0}). Message({1})", error, receivedMessage);

                    // In host mode this raises ErrorReceived; in equipment mode it sends an S9
                    // message (see SendErrorReply).
                    SendErrorReply(receivedMessage, error);
                }
                else if (!string.IsNullOrEmpty(receivedMessage.ErrorDescription))
                {
                    driverLogEvent("Received message which has error.");
                    WriteSECSLog(LogType.WARN, receivedMessage);
                    Logger.Hsms(LogType.WARN, "Received message which has error. Error({0}), Message({1})", receivedMessage.ErrorDescription, receivedMessage);

                    SendErrorReply(receivedMessage, ErrorCode.InvalidMessageStrucutre);
                }
                else if (!receivedMessage.DeviceID.Equals(Configuration.CommParameters.DeviceID))
                {
                    driverLogEvent("Received message whilch has unknown device id.");

                    receivedMessage.Name = string.Format("{0}, unknown device id", receivedMessage.Name);
                    WriteSECSLog(LogType.WARN, receivedMessage);
                    Logger.Hsms(LogType.WARN, "Received message whilch has unknown device id. DeviceID({0}), Message({1})", receivedMessage.DeviceID, receivedMessage);

                    SendErrorReply(receivedMessage, ErrorCode.UnknownDeviceId);
                }
                else if (!receivedMessage.Validate())
                {
                    driverLogEvent("Received invalid message.");
                    Logger.Hsms(LogType.WARN, "Received invalid message, Message({0})", receivedMessage);

                    SendErrorReply(receivedMessage, ErrorCode.InvalidMessageStrucutre);
                }
                else
                {
                    try
                    {
                        if (foundMessage != null)
                        {
                            // A failure here is only logged, and the message is still delivered.
                            receivedMessage.CopyNameTo(foundMessage);
                        }
                    }
                    catch
                    {
                        driverLogEvent("Copy message/item names error()");
                    }

                    WriteSECSLog(LogType.RCVD, receivedMessage);

                    // All four conditions are needed. AutoReplyMessage is only set by
                    // MessageCollectionSet for primary definitions whose ReplyMessage name
                    // resolved.
                    if (receivedMessage.AutoReply && receivedMessage.WaitBit && receivedMessage.IsPrimary && receivedMessage.AutoReplyMessage != null)
                    {
                        // The reply runs as a task, so the consumer thread is not held up by Send.
                        // Any exception from Send, such as the not-Selected check, stays inside
                        // the task.
                        Task.Factory.StartNew(() =>
                        {
                            // The reply carries the primary's system bytes so the peer can match
                            // it; SendDataMessage keeps system bytes on secondaries.
                            receivedMessage.AutoReplyMessage.SystemBytes = receivedMessage.SystemBytes;
                            Send(receivedMessage.AutoReplyMessage);
                        });
                    }

                    // Handlers get the result of DeepCopy, not the instance that was logged and
                    // checked here.
                    OnReceive(new ReceiveEventArgs(receivedMessage.DeepCopy()));
                }
            }
            catch (Exception ex)
            {
                WriteSECSLog(LogType.ERROR, receivedMessage);
                driverLogEvent("OnReceiveDataMessage()", ex);
            }
        }

        private void makeNewClient()
        {
            driverLogEvent("MakeNewClient()");
            
            // Address and port are checked before any socket object exists; the exceptions
            // propagate out of Start.
            if (string.IsNullOrEmpty(Configuration.CommParameters.RemoteAddress))
            {
                driverLogEvent("Remote address is null or empty.");
                throw new InvalidOperationException("Remote address is null or empty..");
            }

            if (Configuration.CommParameters.PortNo <= 0)
            {
                driverLogEvent("Target port number is not correct.");
                throw new InvalidOperationException("Target port number is not correct.");
            }

            try
            {
                // The four handlers wired here are how all socket activity reaches the driver.
                asyncClient = new AsyncSocketClient();
                asyncClient.Connected += Client_OnConnet;
                asyncClient.Received += Client_OnReceive;
                asyncClient.Closed += Client_OnClose;
                asyncClient.LogEvent += clientLogEvent;
            }
            catch (Exception ex)
            {
                driverLogEvent("MakeNewClient()", ex);
            }
        }

        private void makeNewListener()
        {
            driverLogEvent("MakeNewListener()");
            
            // Only the port matters for listening; the remote address is not used by the listener.
            if (Configuration.CommParameters.PortNo <= 0)
            {
                driverLogEvent("Port number is not correct.");
                throw new InvalidOperationException("Port number is not correct.");
            }

            try
            {
                _asyncListener = new AsyncSocketListener();
                _asyncListener.Accepted += Listener_OnAccept;
                _asyncListener.LogEvent += listenerLogEvent;
            }
            catch (Exception ex)
            {
                driverLogEvent("MakeNewListner()", ex);
            }
        }

        private void sendControlMessage(HsmsSessionType type)
        {
            // Requests that start a new exchange (Select, Linktest, Separate) get fresh system
            // bytes from sysByteMgr.
            sendControlMessage(type, sysByteMgr.GetNewSystemByte());
        }

        /// <summary>
        /// Used directly for responses, which must reuse the request's system bytes. Send failures
        /// are logged and not thrown, so callers such as timer and receive handlers keep running.
        /// </summary>
        private void sendControlMessage(HsmsSessionType type, uint systemByte)
        {
            driverLogEvent(string.Format("Send {0}", type));

            try
            {
                sendControlMessage(new HsmsHeader(type, systemByte));
            }
            catch (Exception ex)
            {
                driverLogEvent("sendControlMessage(HsmsSessionType type, uint systemByte)", ex);
            }
        }

        /// <summary>
        /// Builds a Select response carrying the peer's session id and the select status.
        /// </summary>
        private void sendControlMessage(ushort sessionId, HsmsSelectStatus status, HsmsSessionType type, uint systemByte)
        {
            driverLogEvent(string.Format("Send {0}", type));

            try
            {
                HsmsHeader hsmsHeader = new HsmsHeader(type, systemByte);
                hsmsHeader.SessionId = sessionId;
                hsmsHeader.SelectStatus = status;

                sendControlMessage(hsmsHeader);
            }
            catch (Exception ex)
            {
                driverLogEvent("sendControlMessage()", ex);
            }
        }

        /// <summary>
        /// Every control message goes out through this overload, written synchronously through the
        /// client. Its exceptions are rethrown; the two overloads above catch and log them.
        /// </summary>
        private void sendControlMessage(HsmsHeader hsmsHeader)
        {
            driverLogEvent("sendControlMessage(HsmsHeader hsmsHeader)");

            try
            {
                byte[] buffer = HsmsMessage.GetBytes(hsmsHeader);

                WriteHSMSLog(LogType.SEND, buffer, hsmsHeader.SType.ToString());

                asyncClient.Send(buffer, true);
            }
            catch (Exception ex)
            {
                driverLogEvent("sendControlMessage(HsmsHeader hsmsHeader)", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Send Hsms Data Message.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool Send(SecsMessage message)
        {
            driverLogEvent(string.Format("Send() Message({0})", message.Name));

            try
            {
                // Data may only be sent in the Selected state; otherwise the caller gets
                // InvalidOperationException at once.
                if (!_connectionState.Equals(HsmsConnectionState.CONNECTED_SELECTED))
                {
                    driverLogEvent("ConnectionState is Not-Selected.");
                    Logger.Hsms(LogType.WARN, "Send request in Not-Selected state. Message({0})", message);
                    throw new InvalidOperationException("ConnectionState is not Selected.");
                }

                // The structure check runs on the caller's thread, so an invalid message throws
                // here and never reaches the socket.
                if (!message.Validate())
                {
                    driverLogEvent(string.Format("Message is invalid structure. {0}{1}", Environment.NewLine, message.SML));
                    Logger.Secs2(LogType.ERROR, "Send request for Message which has invalid structure. Message {1}", message, message.SML);
                    throw new InvalidOperationException(string.Format("Message is invalid structure. {0}", message));
                }

                // Encoding and writing happen on a thread-pool thread, so true only means the
                // message was queued. The actual result arrives through SendCompleted. Pool items
                // carry no ordering guarantee, so two quick Sends may go out in either order.
                ThreadPool.QueueUserWorkItem((o) => { SendDataMessage((SecsMessage)o); }, message);
                return true;
            }
            catch (Exception ex)
            {
                driverLogEvent("Send()", ex);

                throw ex;
            }
        }

        private void SendDataMessage(SecsMessage message)
        {
            driverLogEvent("SendDataMessage()");

            try
            {
                // The configured device id overrides whatever the message carried.
                message.DeviceID = Configuration.CommParameters.DeviceID;

                // Primaries get new system bytes; secondaries keep the ones copied from their
                // primary, for example by MakeSecsMessage(name, e) or the auto-reply path.
                if (message.IsPrimary)
                {
                    message.SystemBytes = sysByteMgr.GetNewSystemByte();
                }

                byte[] buffer = HsmsMessage.GetBytes(message);

                WriteSECSLog(LogType.SEND, message);
                WriteHSMSLog(LogType.SEND, buffer, message.ToString());

                // The transaction is opened before the write, so a reply that arrives very quickly
                // still finds it open in OnReceiveDataMessage.
                if (message.IsPrimary && message.WaitBit)
                {
                    transactionMgr.Add(message);
                }

                bool result = asyncClient.Send(buffer, true);  //sync mode

                // When the write fails, no reply can come, so the transaction is closed at once
                // instead of waiting for T3.
                if (!result)
                {
                    transactionMgr.Remove(message.SystemBytes);
                }

                driverLogEvent(string.Format("SendCompleted, result={0}, Message({1}) SystemBytes({2})", result, message, message.SystemBytes));
                OnSendComplete(new SendCompleteEventArgs(message, result));
            }
            catch (LoggingExcpetion ex)
            {
                Logger.Secs2(ex.LogType, "{0} [ {1} ]", ex.Log, message.ToString());
            }
            catch (Exception ex)
            {
                driverLogEvent("SendDataMessage()", ex);
                driverLogEvent(string.Format("SendCompleted, result={0}, Message({1}) SystemBytes({2})", "false/Exception", message, message.SystemBytes));
                OnSendComplete(new SendCompleteEventArgs(message, false));
            }
        }

        private void SendErrorReply(SecsMessage receivedMessage, ErrorCode errorCode)
        {
            // In host mode no S9 is sent. The error code is stored as text in ErrorDescription and
            // ErrorReceived is raised instead.
            if (Configuration.CommParameters.IsHost)
            {
                receivedMessage.ErrorDescription = errorCode.ToString();
                OnErrorReceive(new ErrorReceiveEventArgs(receivedMessage));
            }
            else
            {
                driverLogEvent("SendErrorReply()");

                // Builds a stream 9 message without the wait bit, with the received device id and
                // a single binary item of HsmsHeader.Length bytes holding the received header. It
                // is passed straight to SendDataMessage, which skips the Selected check in Send.
                Action<string, int, string> func = new Action<string, int, string>((name, function, itemName) =>
                {
                    SecsMessage msg = new SecsMessage() { Name = name, Stream = 9, Function = function, WaitBit = false, DeviceID = receivedMessage.DeviceID, SystemBytes = receivedMessage.SystemBytes };
                    msg.Items[0] = new SecsItem() { Name = itemName, FormatCode = ItemFormatCode.B, Count = HsmsHeader.Length, Value = receivedMessage.HsmsHeader };
                    SendDataMessage(msg);
                });

                try
                {
                    // Error codes map to S9 functions; for example, UnknownDeviceId sends S9F1,
                    // the five invalid-item and invalid-message codes send S9F7, and a T3 timeout
                    // sends S9F9 carrying the sent primary's header. Codes not listed send
                    // nothing.
                    switch (errorCode)
                    {
                        case ErrorCode.UnknownDeviceId:
                            func("Invalid DeviceId", 1, "Recevied Header");
                            break;
                        case ErrorCode.UnknownStream:
                            func("Unknown Stream", 3, "Recevied Header");
                            break;
                        case ErrorCode.UnknownFunction:
                            func("Unknown Function", 5, "Recevied Header");
                            break;
                        case ErrorCode.InvalidItemLength:
                        case ErrorCode.InvalidItemFormat:
                        case ErrorCode.InvalidMessageLength:
                        case ErrorCode.InvalidMessageStrucutre:
                        case ErrorCode.InvalidItemValue:
                            func("Invalid Message", 7, "Recevied Header");
                            break;
                        case ErrorCode.DataTooLong:
                            func("Data Too Long", 11, "Recevied Header");
                            break;
                        case ErrorCode.T3_TimeOver:
                            func("Reply Time Over", 9, "Sent Header");
                            break;
                    }
                }
                catch { }
            }
        }

        protected virtual void OnConnect(ConnectEventArgs e)
        {
            // The handler is read into a local once, so a concurrent unsubscribe cannot null it
            // between the check and the call. The same pattern is used by every raiser below
            // except OnReceive.
            EventHandler<ConnectEventArgs> handler = Connected;

            if (handler != null)
            {
                if (synchronizationContext == null)
                {
                    handler(this, e);
                }
                else
                {
                    // Post is asynchronous: the handler runs later on the context's thread, and
                    // this call returns at once.
                    synchronizationContext.Post(delegate
                    {
                        handler(this, e);
                    }, null);
                }
            }
        }
        protected virtual void OnConnectionChanged(ConnectionStateEventArgs e)
        {
            // Raised by SetConnectionState only when the state really changes.
            EventHandler<ConnectionStateEventArgs> handler = ConnectionStateChanged;

            if (handler != null)
            {
                if (synchronizationContext == null)
                {
                    handler(this, e);
                }
                else
                {
                    synchronizationContext.Post(delegate
                    {
                        handler(this, e);
                    }, null);
                }
            }
        }

        protected virtual void OnDisconnect(DisconnectEventArgs e)
        {
            // Raised by Client_OnClose after the state has moved to NOT_CONNECTED.
            EventHandler<DisconnectEventArgs> handler = Disconnected;

            if (handler != null)
            {
                if (synchronizationContext == null)
                {
                    handler(this, e);
                }
                else
                {
                    synchronizationContext.Post(delegate
                    {
                        handler(this, e);
                    }, null);
                }
            }
        }

        /// <summary>
        /// Holds ReceiveEventArgs in arrival order; every access is under a lock on the queue
        /// itself.
        /// </summary>
        Queue _receiveEventQueue = new Queue();

        protected virtual void OnReceive(ReceiveEventArgs e)
        {
            // Enqueueing happens under the lock. If a drain loop is already running, it will pick
            // this item up, so no new loop is started.
            lock (_receiveEventQueue)
            {
                _receiveEventQueue.Enqueue(e);

                if (_isWorking)
                    return;
            }

            _isWorking = true;

            try
            {
                // One pool thread drains the queue, so Received handlers run one at a time in
                // arrival order, off the synchronization context.
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    while (true)
                    {
                        try
                        {
                            ReceiveEventArgs ev;
                            lock (_receiveEventQueue)
                            {
                                // The flag is cleared inside the same lock that checked the queue
                                // was empty. An OnReceive that enqueues after this point therefore
                                // sees false and starts a new loop.
                                if (_receiveEventQueue.Count == 0)
                                {
                                    _isWorking = false;
                                    break;
                                }
                                ev = (ReceiveEventArgs)_receiveEventQueue.Dequeue();
                            }
                            EventHandler<ReceiveEventArgs> handler = Received;
                            if (handler != null)
                            {
                                // The handler runs outside the lock, so a slow handler does not
                                // block new enqueues. An exception it throws is swallowed and the
                                // loop goes on.
                                handler(this, ev);
                            }
                        }
                        catch { }
                    }
                });
            }
            catch { _isWorking = false; }
        }

        protected virtual void OnReplyTimeout(ReplyTimeoutEventArgs e)
        {
            // Raised by Transaction_ReplyTimeout with the primary that got no reply.
            EventHandler<ReplyTimeoutEventArgs> handler = ReplyTimeout;

            if (handler != null)
            {
                if (synchronizationContext == null)
                {
                    handler(this, e);
                }
                else
                {
                    synchronizationContext.Post(delegate
                    {
                        handler(this, e);
                    }, null);

                }
            }
        }

        protected virtual void OnTransactionAbort(TransactionAbortEventArgs e)
        {
            // Raised through the same context rule as the other events; nothing shown in this
            // class calls it.
            EventHandler<TransactionAbortEventArgs> handler = TransactionAborted;

            if (handler != null)
            {
                if (synchronizationContext == null)
                {
                    handler(this, e);
                }
                else
                {
                    synchronizationContext.Post(delegate
                    {
                        handler(this, e);
                    }, null);
                }
            }
        }

        protected virtual void OnErrorReceive(ErrorReceiveEventArgs e)
        {
            // Unlike the other raisers, this wraps the call, so an exception from a handler run
            // inline is logged instead of propagating into the receive or timeout path.
            try
            {
                EventHandler<ErrorReceiveEventArgs> handler = ErrorReceived;

                if (handler != null)
                {
                    if (synchronizationContext == null)
                    {
                        handler(this, e);
                    }
                    else
                    {
                        synchronizationContext.Post(delegate
                        {
                            handler(this, e);
                        }, null);
                    }
                }
            }
            catch (Exception ex)
            {
                driverLogEvent("OnErrorReceive()", ex);
            }
        }

        protected virtual void OnTimeout(TimeoutEventArgs e)
        {
            // Raised for every timer expiry handled in InitializeTimer and for T3 through
            // Transaction_ReplyTimeout.
            EventHandler<TimeoutEventArgs> handler = Timeout;

            if (handler != null)
            {
                if (synchronizationContext == null)
                {
                    handler(this, e);
                }
                else
                {
                    synchronizationContext.Post(delegate
                    {
                        handler(this, e);
                    }, null);
                }
            }
        }

        protected virtual void OnSendComplete(SendCompleteEventArgs e)
        {
            // Raised once per SendDataMessage call, with the write result or false after an
            // exception.
            EventHandler<SendCompleteEventArgs> handler = SendCompleted;

            if (handler != null)
            {
                if (synchronizationContext == null)
                {
                    handler(this, e);
                }
                else
                {
                    synchronizationContext.Post(delegate
                    {
                        handler(this, e);
                    }, null);
                }
            }
        }

        /// <summary>
        /// Set to true by Start and never cleared in this class.
        /// </summary>
        public bool IsInitialized
        {
            get;
            private set;
        }

        /// <summary>
        /// True from the end of a successful Start until Stop; the close and reset paths read it to
        /// decide whether to reconnect.
        /// </summary>
        public bool IsStarted
        {
            get;
            private set;
        }

        public bool IsConnected
        {
            // Reports socket-level connection only; a connected link may not yet be Selected.
            get { return (asyncClient != null && asyncClient.IsConnected); }
        }

        public bool IsSelected
        {
            get { return _connectionState == HsmsConnectionState.CONNECTED_SELECTED; }
        }

        /// <summary>
        /// Written only through SetConnectionState and read from socket, timer and worker threads
        /// without a lock.
        /// </summary>
        private HsmsConnectionState _connectionState = HsmsConnectionState.NOT_CONNECTED;

        public Logger Logger { get; private set; }

        public Configuration Configuration { get; private set; }

        /// <summary>
        /// When null, received messages skip the registration check and MakeSecsMessage returns
        /// null.
        /// </summary>
        public SecsMessageCollection SecsMessageCollection { get; set; }

        public void MessageCollectionSet(string messageFile)
        {
            try
            {
                // An empty path changes nothing; the previous collection stays.
                if (!string.IsNullOrEmpty(messageFile))
                {
                    SecsMessageCollection = SecsMessageDefinition.Load(messageFile).MessageCollection;
                    // Auto-reply messages are taken from a deep copy. The reply objects are
                    // therefore separate from the collection entries that MakeSecsMessage clones.
                    // For example, if primary A names B as its ReplyMessage, A.AutoReplyMessage
                    // becomes the copy's B, or null if no message is named B.
                    var clone = SecsMessageCollection.DeepCopy();
                    foreach (var msg in SecsMessageCollection)
                    {
                        if (msg.IsPrimary && msg.AutoReply)
                        {
                            msg.AutoReplyMessage = clone.Where(a => a.Name.Equals(msg.ReplyMessage)).FirstOrDefault();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                driverLogEvent("Initialize()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Fired by the linktest timer, which Client_OnReceive restarts on every received frame, so
        /// linktests go out only after the link has been idle.
        /// </summary>
        private void LinkTestTimerCallback(object sender)
        {
            driverLogEvent("LinkTestTimerCallback");
            timeoutMgr.Start(TimerType.T6);
            sendControlMessage(HsmsSessionType.LinktestReq);
        }

        private void RejectConnectionRequest(Socket socket)
        {
            driverLogEvent("RejectConnectionRequest()");

            try
            {
                // Passive mode allows one connection. A second accepted socket is shut down and
                // closed without any HSMS exchange.
                socket.Shutdown(SocketShutdown.Both);
                socket.Close();

                Logger.Hsms(LogType.INFO, "Rejected dummy connection.");
            }
            catch (Exception ex)
            {
                driverLogEvent("RejectConnectionRequest()", ex);
            }
        }

        private string getMessageInfo(SecsMessage message)
        {
            try
            {
                // Formatting errors give an empty string, so a log call built on this cannot fail
                // here.
                return string.Format("{0} SystemBytes({1})", message, message.SystemBytes);
            }
            catch
            {
                return "";
            }
        }

        public SecsMessage MakeSecsMessage (string name)
        {
            driverLogEvent("MakseSecsMessage()");

            SecsMessage secsMessage = null;

            // Returns null when the name is empty, no collection is loaded, or the name is not
            // defined. Callers must check for null before sending.
            if (string.IsNullOrEmpty(name)
                || SecsMessageCollection == null
                || SecsMessageCollection[name] == null)
            {
                driverLogEvent(string.Format("{0} message has not exist message file", name));
            }
            else
            {
                // Returns a Clone of the definition, so callers fill a separate object rather than
                // the collection entry.
                secsMessage = SecsMessageCollection[name].Clone();
            }

            return secsMessage;
        }

        public SecsMessage MakeSecsMessage(string name, ReceiveEventArgs e)
        {
            SecsMessage msg = MakeSecsMessage(name);

            if (msg != null)
            {
                // Copying the primary's system bytes lets a reply built this way be matched by the
                // peer; SendDataMessage keeps them because the reply is a secondary.
                msg.SystemBytes = e.ReceivedMessage.SystemBytes;
            }

            return msg;
        }

        private ErrorCode CheckRegisteredMessage(SecsMessage message, out SecsMessage foundMessage)
        {
            ErrorCode error = ErrorCode.None;
            foundMessage = null;

            driverLogEvent("CheckRegisteredMessage()");

            if (SecsMessageCollection != null)
            {
                // Fills foundMessage with the matching definition when there is one and reports
                // unknown stream, unknown function or a structure error as an ErrorCode.
                error = SecsMessageCollection.CheckRegistered(message, out foundMessage);
            }

            if (error != ErrorCode.None)
            {
                driverLogEvent(string.Format("Check result, ErroCode({0}), Message{1}", error, message));
            }

            return error;
        }

        private void SetConnectionState(HsmsConnectionState newState)
        {
            driverLogEvent("Set State:" + newState.ToString());

            // Setting the same state twice raises no ConnectionStateChanged event.
            if (_connectionState == newState)
            {
                driverLogEvent("State not changed.");
                return;
            }

            _connectionState = newState;
            // The field is updated before the event, so handlers that read IsSelected see the new
            // state.
            OnConnectionChanged(new ConnectionStateEventArgs(newState));

            switch (newState)
            {
                case HsmsConnectionState.NOT_CONNECTED:
                    Logger.Secs2(LogType.INFO, "Disconnected.");
                    break;
                case HsmsConnectionState.CONNECTED_NOT_SELECTED:
                    Logger.Secs2(LogType.INFO, "Connected.");
                    break;
                case HsmsConnectionState.CONNECTED_SELECTED:
                    Logger.Secs2(LogType.INFO, "Selected.");
                    break;
            }
        }

        private void WriteSECSLog(LogType logType, SecsMessage message)
        {
            try
            {
                // A message with log level None is not written to the SECS log.
                if (message.LogLevel == MessageLogLevel.None)
                    return;

                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0} SystemBytes[{1}]", message, message.SystemBytes);

                switch (message.LogLevel)
                {
                    // Full adds the SML text under the header line, each of its lines indented by
                    // three tabs. A message with no items logs only the header line, as in Simple.
                    case MessageLogLevel.Full:
                        if (message.Items.Count > 0)
                        {
                            sb.AppendFormat("{0}\t\t\t", Environment.NewLine);
                            sb.Append(message.SML.Replace(Environment.NewLine, Environment.NewLine + "\t\t\t"));
                        }
                        Logger.Secs2(logType, "{0}", sb.ToString());
                        break;
                    case MessageLogLevel.Simple:
                        Logger.Secs2(logType, "{0}", sb.ToString());
                        break;
                    case MessageLogLevel.None:
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes a frame as hex. The first 4 bytes, the length prefix, are skipped; the header is
        /// written on the first line, then the body in rows of up to 16 bytes. For example, a
        /// 40-byte body prints rows of 16, 16 and 8 bytes.
        /// </summary>
        private void WriteHSMSLog(LogType logType, byte[] data, string name)
        {
            try
            {
                // A buffer too short to hold the prefix and a full header is dumped whole with
                // BitConverter's dashes left in.
                if (data.Length >= 4 + HsmsHeader.Length)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("{0}\t\t\t({1})", BitConverter.ToString(data, 4, HsmsHeader.Length).Replace("-", " "), name);

                    if (data.Length > 4 + HsmsHeader.Length)
                    {
                        for (int i = 4 + HsmsHeader.Length; i < data.Length; i += 16)
                        {
                            sb.AppendFormat("{0}\t\t\t\t\t\t\t\t", Environment.NewLine);

                            int length = (data.Length - i) < 16 ? (data.Length - i) : 16;
                            sb.AppendFormat("{0}", BitConverter.ToString(data, i, length).Replace("-", " "));
                        }
                    }

                    Logger.Hsms(logType, sb.ToString());
                }
                else
                {
                    Logger.Hsms(logType, BitConverter.ToString(data));
                }
            }
            catch (Exception e)
            {
                Logger.Hsms(LogType.WARN, "Exception on WriteHSMSLog({0}), {1}", name, e.ToString());
            }
        }

        /// <summary>
        /// These four adapters prefix debug lines with a fixed-width source tag so the socket,
        /// timer and driver logs line up.
        /// </summary>
        private void timeOutLogEvent(string log)
        {
            Logger.DebugFormat("▶ HsmsTimeOutManager  ◀ {0}", log);
        }

        private void clientLogEvent(string log)
        {
            Logger.DebugFormat("▶  AsyncSocketClient  ◀ {0}", log);
        }

        private void listenerLogEvent(string log)
        {
            Logger.DebugFormat("▶ AsyncSocketListener ◀ {0}", log);
        }

        private void driverLogEvent(string log)
        {
            Logger.DebugFormat("▶      HsmsDriver     ◀ {0}", log);
        }

        private void driverLogEvent(string log, Exception ex)
        {
            Logger.DebugFormat("▶      HsmsDriver     ◀ {0} {1}", log, ex.ToString());
        }

        #region HSMS Manager Event Handler
        /// <summary>
        /// Called by the transaction manager when T3 passes without a reply. The primary is logged,
        /// Timeout(T3) and ReplyTimeout are raised, then SendErrorReply sends S9F9 in equipment
        /// mode or raises ErrorReceived in host mode.
        /// </summary>
        private void Transaction_ReplyTimeout(object sender, ReplyTimeoutEventArgs e)
        {
            string log = string.Format("Reply timeout. ({0})msec. Message({1}), SystemBytes({2})", Configuration.CommParameters.T3, e.PrimaryMessage, e.PrimaryMessage.SystemBytes);
            driverLogEvent("Transaction_ReplyTimeout()");
            Logger.Secs2(LogType.WARN, log);

            OnTimeout(new TimeoutEventArgs(TimerType.T3));
            OnReplyTimeout(new ReplyTimeoutEventArgs(e.PrimaryMessage));

            SendErrorReply(e.PrimaryMessage, ErrorCode.T3_TimeOver);
        }
        #endregion

        private void errorMessageRecevied(SecsMessage receivedMessage)
        {
            // Runs on the socket receive thread, inside the recdSync lock, rather than on the
            // workList consumer.
            driverLogEvent("OnReceiveErrorMessage(), " + getMessageInfo(receivedMessage));

            try
            {
                // For S9F9 no transaction is looked up.
                if (receivedMessage.Function.Equals(9))
                {
                    // T3 time over on 'S--F9'
                }
                else if (receivedMessage.Function.Equals(13))
                {
                    // GEM Define
                    receivedMessage.Items[0][0].Name = "MEXP";
                    // For S9F13 the first item's two children are renamed MEXP and EDID before
                    // delivery.
                    receivedMessage.Items[0][1].Name = "EDID";
                }
                else
                { 
                    // Other S9 functions carry the offending header as the first item's bytes. It
                    // is decoded so the transaction it refers to can be found by system bytes.
                    HsmsHeader header = new HsmsHeader();
                    header.Decode((byte[])receivedMessage.Items[0].Value, 0);

                    if (header.WaitBit)
                    {
                        object tag = null;

                        // An S9 that refers to a header with the wait bit set closes the matching
                        // open transaction and takes its tag. If no transaction matches, the S9 is
                        // logged as abnormal and dropped.
                        if (transactionMgr.IsOpenTransaction(header.SystemBytes, out tag))
                        {
                            receivedMessage.MessageTag = tag;
                            transactionMgr.Remove(header.SystemBytes);
                        }
                        else
                        {
                            driverLogEvent("Received abnormal error message.");
                            Logger.Hsms(LogType.WARN, "Received abnormal error message. Message({0})", receivedMessage);
                            return;
                        }
                    }
                }

                // Only host mode raises ErrorReceived; in equipment mode a received S9 is logged
                // as WARN and goes no further.
                if (!Configuration.CommParameters.IsHost)
                {
                    driverLogEvent("Received error message in Equipment mode.");
                    Logger.Hsms(LogType.WARN, "Received error message in Equipment mode.");
                    return;
                }

                WriteSECSLog(LogType.ERROR, receivedMessage);

                OnErrorReceive(new ErrorReceiveEventArgs(receivedMessage));
            }
            catch (Exception ex)
            {
                WriteSECSLog(LogType.ERROR, receivedMessage);
                driverLogEvent("OnReceiveErrorMessage()", ex);
            }
        }

        #region Socket Event Handler

        /// <summary>
        /// Socket 연결 요청 처리함수.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Client_OnConnet(object sender, SocketConnectionEventArgs e)
        {
            // On a completed connect, the link starts again from a fresh state: system bytes and
            // transactions are reset before anything is sent.
            driverLogEvent("Client_OnConnect()");

            try
            {
                driverLogEvent("Connected");

                // T5, started by Start or resetConnection, is no longer needed once connected.
                timeoutMgr.Stop(TimerType.T5);

                SetConnectionState(HsmsConnectionState.CONNECTED_NOT_SELECTED);
                sysByteMgr.Reset();
                transactionMgr.Reset();

                OnConnect(new ConnectEventArgs(asyncClient.Socket));

                // T6 is armed before Select is sent, so a fast Select response finds it running
                // and stops it.
                timeoutMgr.Start(TimerType.T6);
                sendControlMessage(HsmsSessionType.SelectReq);
            }
            catch (Exception ex)
            {
                driverLogEvent("Client_OnConnect()", ex);
            }
        }

        /// <summary>
        /// Socket 연결 종료 처리함수.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Client_OnClose(object sender, SocketCloseEventArgs e)
        {
            driverLogEvent("Client_OnClose()");

            try
            {
                // The state becomes NOT_CONNECTED before the reset, so stopClient sends nothing
                // and closes nothing on this already closed socket.
                SetConnectionState(HsmsConnectionState.NOT_CONNECTED);
                OnDisconnect(new DisconnectEventArgs());

                // After Stop this is false, so a close caused by Stop does not lead to a redial.
                if (IsStarted)
                {
                    resetConnection();
                }
            }
            catch (Exception ex)
            {
                driverLogEvent("Client_OnClose()", ex);
            }
        }

        /// <summary>
        /// Static, so receive handling is serialized across every HsmsDriver instance in the
        /// process, not only within one.
        /// </summary>
        static object recdSync = new object();
        /// <summary>
        /// Socket 데이터 수신 처리함수.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Client_OnReceive(object sender, SocketReceiveEventArgs e)
        {
            // Treats e.Data as one frame: a 4-byte length, the HSMS header, then any body. Short
            // frames and data received before Select reset the link. Stream 9 is handled inline;
            // other data goes to the worker; control messages are dispatched to
            // OnReceiveControlMessage.
            try
            {
                lock (recdSync)
                {
                    driverLogEvent("Client_OnReceive()");

                    // Any received frame restarts the linktest timer, so linktests are only sent
                    // while the link is quiet.
                    timeoutMgr.Start(TimerType.Linktest);

                    byte[] buffer = e.Data;

                    // Shorter than a length prefix plus a full header: the frame cannot be
                    // decoded, and the link is reset.
                    if (buffer.Length < 4 + HsmsHeader.Length)
                    {
                        driverLogEvent(string.Format("Received abnormal message length: {0}", buffer.Length - 4));
                        Logger.Hsms(LogType.WARN, "Received abnormal message length: {0}", buffer.Length - 4);
                        resetConnection();
                        return;
                    }

                    HsmsHeader hsmsHeader;
                    SecsMessage message;

                    HsmsMessage.Decode(buffer, out hsmsHeader, out message);

                    // The log label is the message text for data frames and the session type for
                    // control frames.
                    WriteHSMSLog(LogType.RCVD, buffer, (hsmsHeader.SType == HsmsSessionType.Data) ? message.ToString() : hsmsHeader.SType.ToString());

                    if (hsmsHeader.SType == HsmsSessionType.Data)
                    {
                        // The decoded message is deep-copied before it is queued, and that copy is
                        // what the worker and error paths use.
                        SecsMessage receivedMessage = message.DeepCopy();

                        // Data before Select breaks the protocol order, so the message is logged
                        // and the link reset instead of being delivered.
                        if (!_connectionState.Equals(HsmsConnectionState.CONNECTED_SELECTED))
                        {
                            WriteSECSLog(LogType.RCVD, receivedMessage);

                            driverLogEvent("Received data message in Not-Selected state.");
                            Logger.Hsms(LogType.WARN, "Received data message in Not-Selected state. Message({0})", receivedMessage);
                            resetConnection();
                        }
                        else
                        {
                            if (hsmsHeader.Stream == 9)
                            {
                                errorMessageRecevied(receivedMessage);
                            }
                            else
                            {
                                lock (workList)
                                {
                                    // Pulse wakes the consumer waiting in doWorkChack. The enqueue
                                    // itself waits while the consumer holds the lock to handle
                                    // earlier messages.
                                    workList.Enqueue(receivedMessage);

                                    Monitor.Pulse(workList);
                                }
                            }
                        }
                    }
                    else
                    {
                        OnReceiveControlMessage(hsmsHeader);
                    }
                }
            }
            catch (Exception ex)
            {
                driverLogEvent("Client_OnReceive()", ex);
            }
        }

        /// <summary>
        /// Socket 연결 요청 처리함수.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Listener_OnAccept(object sender, SocketAcceptEventArgs e)
        {
            // Passive mode: the first accepted socket becomes the link, and any socket accepted
            // while the client is still connected is rejected.
            driverLogEvent("Listener_OnAccept()");

            try
            {
                if (!asyncClient.IsConnected)
                {
                    // A state other than NOT_CONNECTED here is only logged; the new connection
                    // still moves the state to CONNECTED_NOT_SELECTED.
                    if (_connectionState != HsmsConnectionState.NOT_CONNECTED)
                    {
                        driverLogEvent("Socket disconnected but HSMS State is not Not-Conected State");
                    }

                    SetConnectionState(HsmsConnectionState.CONNECTED_NOT_SELECTED);
                    // T7 limits how long the accepted connection may stay without a Select
                    // request. State and T7 are set before reading starts, so a fast Select
                    // request finds them and stops T7.
                    timeoutMgr.Start(TimerType.T7);
                    // A new connection starts with fresh system bytes and no open transactions, as
                    // in Client_OnConnet.
                    sysByteMgr.Reset();
                    transactionMgr.Reset();

                    driverLogEvent("Accept connection request");
                    try
                    {
                        // A failed Accept is only logged; Connected is still raised below.
                        asyncClient.Accept(e.Socket);
                    }
                    catch (Exception ex)
                    {
                        driverLogEvent("Accept connection request", ex);
                    }

                    OnConnect(new ConnectEventArgs(asyncClient.Socket));
                }
                else
                {
                    driverLogEvent("Reject connection request");
                    RejectConnectionRequest(e.Socket);
                }
            }
            catch (Exception ex)
            {
                driverLogEvent("Listener_OnAccept()", ex);
            }
        }
        #endregion
    }
}
