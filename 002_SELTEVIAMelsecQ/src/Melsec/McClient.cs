/*
 * Talks to a PLC over one TCP connection, building commands with McCommandMaker and sending them
 * through TcpConnector. When the connector connects, a polling thread runs repeatRead, which reads
 * the B, D and W ranges listed in PlcMap and pushes the results into PlcMap until an error drops
 * the connection. The polling loop and each public read or write share the isProcessing flag, so
 * only one of them exchanges data with the PLC at a time while the others wait or skip a cycle.
 * Connector and PlcMap events are raised again as this class's own events, and log entries pass
 * through a WorkerQueue.
 */
using SELTEVIA.IO.MelsecQ.Utils;
using SELTEVIA.MelsecQ.CommandMaker;
using SELTEVIA.MelsecQ.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace SELTEVIA.MelsecQ.Melsec
{
    /// <summary>
    /// Set NetNo, PcNo, IpAddress and PortNo before TryConnectToPLC. The polling commands are built
    /// once per connection, from the command maker that is current at that time.
    /// </summary>
    [Serializable]
    class McClient
    {
        #region 이벤트
        /// <summary>
        /// Raised after the polling thread has been started for a new connection.
        /// </summary>
        public event ConnectionChangeEventHandler Connected;
        /// <summary>
        /// Raised after the polling thread has been handed to ThreadMgr on a disconnect.
        /// </summary>
        public event ConnectionChangeEventHandler Disconnected;
        /// <summary>
        /// Raised on the LogQueue thread, in the order onLog queued the entries.
        /// </summary>
        public event LogEventHandller LogEvent;
        /// <summary>
        /// Raised from a Task for each PlcMap message update, so PlcMap does not wait for
        /// subscribers.
        /// </summary>
        public event McMessageUpdatedEventHandler McMessageChangedEvent;
        #endregion
        #region 맴버변수
        #region Process중
        /// <summary>
        /// True while one exchange with the PLC is running. startProcess takes it and endProcess
        /// releases it around every public read, every public write and every polling cycle.
        /// </summary>
        private bool isProcessing = false;
        /// <summary>
        /// This lock is static, so one lock object guards the flag of every McClient instance,
        /// while each instance keeps its own flag.
        /// </summary>
        private static readonly object syncLock = new Object();
        #endregion

        #region 프로젝트 설정에 의한 변수
        /// <summary>
        /// Network and station numbers given to McCommandMaker. Setting them through the properties
        /// rebuilds the maker.
        /// </summary>
        private byte netNo;
        private byte pcNo;
        private int portNo;
        #endregion

        #region Push Thread
        /// <summary>
        /// Polling thread that runs repeatRead. It is created on connect and set to null on
        /// disconnect.
        /// </summary>
        private Thread thread;
        #endregion
        #region 핵심 클래스
        /// <summary>
        /// Delivers LogEvent on the queue's own thread, so code that logs does not run subscriber
        /// code itself.
        /// </summary>
        private WorkerQueue LogQueue = new WorkerQueue("McClientLogQueue");
        private McCommandMaker cmdMaker = null;
        private TcpConnector tcpConnector = null;
        #endregion
        #region 일반변수
        private string ipAddress = "127.0.0.1";
        #endregion
        #endregion

        public McClient()
        {
            // netNo and pcNo are still at their default of zero here; the NetNo and PcNo setters
            // rebuild this command maker with the new values.
            cmdMaker = new McCommandMaker(netNo, pcNo);
            // The connector's events start and stop the polling thread, so they are wired before
            // any connect attempt.
            tcpConnector = new TcpConnector();
            tcpConnector.Connected += new ConnectionChangeEventHandler(tcpConnector_Connected);
            tcpConnector.Disconnected += new ConnectionChangeEventHandler(tcpConnector_Disconnected);
            tcpConnector.LogEvent += new LogEventHandller(tcpConnector_LogEvent);
            // PlcMap is a shared singleton, and these two subscriptions are removed only in
            // Terminate.
            PlcMap.Instance.McMessageUpdatedEvent += new McMessageUpdatedEventHandler(Instance_McMessageUpdatedEvent);
            PlcMap.Instance.WordReadRequest += new PlcMap.WordReadRequestEventHandler(Instance_WordReadRequest);
        }
        private void tcpConnector_LogEvent(eLogLevel level, string dateTime, string message, string log)
        {
            this.onLog(level, message, log);
        }

        /// <summary>
        /// The handler is read inside the task, so the subscribers present when the task runs are
        /// the ones that get called.
        /// </summary>
        void Instance_McMessageUpdatedEvent(McMessage mcMessage)
        {
            var task = Task.Factory.StartNew(() =>
            {
                McMessageUpdatedEventHandler handler = this.McMessageChangedEvent;
                if (handler != null)
                {
                    handler(mcMessage);
                }
            });
        }

        private void tcpConnector_Disconnected(string info)
        {
            // Hands the polling thread over before notifying, and clears the field so the next
            // connect starts a fresh thread.
            ThreadMgr.Kill(thread);
            thread = null;
            if (Disconnected != null)
            {
                Disconnected(info);
            }
        }

        void tcpConnector_Connected(string info)
        {

            // repeatRead builds its commands from PlcMap and cmdMaker when the thread starts, so
            // settings changed later reach polling only after a reconnect.
            thread = ThreadMgr.Invoke(new TAction(repeatRead));
            System.Threading.Thread.Sleep(5);
            // Raised only when a Connected subscriber exists.
            ConnectionChangeEventHandler handler = Connected;
            if (handler != null)
            {
                handler(info);
            }
            return;
        }

        /// <summary>
        /// PlcMap에서 PLC에 더이상 업데이트할 항목이 없을때 Raise하는 이벤트 내부에서는 항목을 Read한다.
        /// </summary>
        /// <param name="startAddress"></param>
        /// <param name="readLenth"></param>
        /// <returns></returns>
        private byte[] Instance_WordReadRequest(DEVICE device, int startAddress, int readLenth)
        {
            // Sends only the first command MakeWordRead returns and does not take the isProcessing
            // flag, unlike the public read and write methods. The reply is returned as body bytes.
            return tcpConnector.ReadRequest(cmdMaker.MakeWordRead(device, startAddress, readLenth)[0].Command).ToBodyBytes();
        }

        private void endProcess()
        {
            lock (syncLock)
            {
                isProcessing = false;
            }
        }
        /// <summary>
        /// Tries to take the flag without blocking: it sets the flag and returns true when the flag
        /// was clear, and returns false when another exchange holds it. Callers either spin with 1
        /// ms sleeps or skip a polling cycle.
        /// </summary>
        private bool startProcess()
        {
            lock (syncLock)
            {
                if (isProcessing)
                {
                    return false;
                }
                else
                {
                    isProcessing = true;
                    return true;
                }
            }
        }

        private void onLog(eLogLevel level, string message, string log)
        {

            // The delegate reads LogEvent when the queued task runs, not when the entry is made,
            // so a subscriber attached before then still receives the entry.
            EventWorkerTask task = new EventWorkerTask(null, new LogArgs(level, message, log), delegate(object s, object p, int c)
            {
                LogArgs args = p as LogArgs;
                if (this.LogEvent != null)
                {
                    this.LogEvent(args.LogLevel, args.CreateTime, args.MessageName, args.Log);
                }
                return;
            });
            // Queuing returns at once, and the queue's thread raises LogEvent in order.
            LogQueue.Add(task);
        }

        private void doWorkLoggging(object sender, object param, int qCount)
        {

        }

        public void TryConnectToPLC()
        {
            // The connector receives these values only here, so IpAddress or PortNo changed after
            // this call take effect on the next call.
            tcpConnector.IpAddress = ipAddress;
            tcpConnector.Port = portNo;
            tcpConnector.ReConnInterval = 5000;
            tcpConnector.TryConnect();
            // The log text shows PortNo through PortNo + 10; for port 5000 it reads 5000~5010.
            this.onLog(eLogLevel.INFO, "Try Connect", string.Format("Tray Connect to {0}:{1}~{2}", this.IpAddress, this.portNo, this.portNo + 10));
        }

        /// <summary>
        /// Plc연결을 종료함.
        /// </summary>
        public bool Terminate()
        {
            try
            {
                // A stopped client no longer answers PlcMap, whose handlers outlive it.
                PlcMap.Instance.McMessageUpdatedEvent -= new McMessageUpdatedEventHandler(Instance_McMessageUpdatedEvent);
                PlcMap.Instance.WordReadRequest -= new PlcMap.WordReadRequestEventHandler(Instance_WordReadRequest);
                // The polling thread is handed to ThreadMgr before the connection is closed. Any
                // exception during shutdown becomes a false return.
                ThreadMgr.Kill(thread);
                return tcpConnector.Terminate();

            }
            catch (Exception)
            {
                return false;
            }

        }

        public bool ReadOneBit(int address)
        {
            try
            {
                // Spins with 1 ms sleeps until startProcess grants the flag, with no timeout. The
                // finally block releases the flag on every exit, including the not-connected and
                // failure paths.
                while (!this.startProcess())
                {
                    Thread.Sleep(1);
                }

                if (!this.tcpConnector.IsConnected)
                {
                    throw new MelsecQException("Can not execute read/write action [Tcp Satate is Disconnected.]"); ;
                }

                // Reads one B point at its decimal address.
                byte[] cmd = cmdMaker.MakeReadCommandByOneDevice(DEVICE.B, address);
                McRpy rpy = tcpConnector.ReadRequest(cmd);

                byte[] resultByte = rpy.ToBodyBytes();

                // Either 0x10 or 0x01 in the first body byte counts as set. Any other value, or
                // any exception, gives false.
                return resultByte[0].Equals((byte)0x10) || resultByte[0].Equals((byte)0x01);
            }
            catch (Exception ex)
            {
                this.onLog(eLogLevel.ERROR, "ERROR", ex.ToString());
                return false;
            }
            finally
            {
                endProcess();
            }
        }//end pubic bool readOne

        /// <summary>
        /// 특정 Device의 Word값을 읽는다. 이 방식은 PlcMap을 무시함으로 PlcMap에 영향을 주지 않는다.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="startAddress"></param>
        /// <param name="readLenth"></param>
        /// <returns></returns>
        public byte[] ReadWord(DEVICE device, int startAddress, int readLenth)
        {
            try
            {
                // Same wait as the other public calls: while the flag is held, this blocks until
                // it is released.
                while (!this.startProcess())
                {
                    Thread.Sleep(1);
                }

                if (!this.tcpConnector.IsConnected)
                {
                    throw new MelsecQException("Can not execute read/write action [Tcp Satate is Disconnected.]"); ;
                }
                // Only the first of the commands MakeWordRead returns is sent. The PlcMap cache is
                // neither read nor updated.
                byte[] cmd = cmdMaker.MakeWordRead(device, startAddress, readLenth)[0].Command;
                McRpy rpy = tcpConnector.ReadRequest(cmd);

                return rpy.ToBodyBytes();

            }
            catch (Exception ex)
            {
                this.onLog(eLogLevel.ERROR, "ERROR", ex.ToString());
                // Callers get null rather than an empty array after any failure, including a lost
                // connection, and the error is only logged.
                return null;
            }
            finally
            {
                endProcess();
            }
        }

        public bool WriteEventMessage(EventMessage msg)
        {
            // Stays false unless the final owner-tag write completes, so the catch returns false
            // for any exception.
            bool result = false;

            try
            {
                while (!this.startProcess())
                {
                    Thread.Sleep(1);
                }

                if (!this.tcpConnector.IsConnected)
                {
                    throw new MelsecQException("Can not execute read/write action [Tcp Satate is Disconnected.]"); ;
                }

                // A partly composed message is refused, and the exception text lists the item
                // names that are still missing.
                if (!msg.IsComposeCompleted)
                {
                    throw new MelsecQException(string.Format("Can not execute read/write action [repayMessage not composed ( {0} )]",
                         string.Join(",", msg.NotComposedItemNames)));
                }

                //Work A Word일때 최대 점수가 480이다.
                foreach (TagGroup group in msg.WordTagGroup.Values)
                {
                    // Each word group is written as one command starting at its decimal address.
                    // The first group that fails stops the send, so later groups and the owner tag
                    // are not written.
                    if (!tcpConnector.WriteRequest(cmdMaker.MakeWriteCommand(group[0].DeviceType,
                    group.Address.StartAddressDEC, group.Address.Size, msg.GetWordTagBytes(group.Name))))
                    {
                        this.onLog(eLogLevel.ERROR, "ERROR", "WORD WRITE FAIL");
                        return false;
                    }
                }

                //B Writing
                result = tcpConnector.WriteRequest(
                                    cmdMaker.MakeWriteCommand(msg.OwnerTag.DeviceType,
                                    msg.OwnerTag.AddressDec, msg.OwnerTag.Size, msg.OwnerTag.Values.Bytes));

                // The owner tag is written only after every word group has succeeded, and its
                // write result is what the method returns.
                return result;
            }
            catch (Exception ex)
            {
                // Logs the exception message together with the message's log string, not a stack
                // trace.
                this.onLog(eLogLevel.ERROR, "WRITE", string.Format("{0}\r\n{1}", ex.Message, msg.ToLogString(false)));
                return result;
            }
            finally
            {
                endProcess();
            }
        }

        public bool WriteBitMessage(BitMessage msg)
        {
            // Writes only the owner tag of the bit message as one command, after the same flag
            // wait and connection check as the other public calls.
            try
            {
                while (!this.startProcess())
                {
                    Thread.Sleep(1);
                }

                if (!this.tcpConnector.IsConnected)
                {
                    throw new MelsecQException("Can not execute read/write action [Tcp Satate is Disconnected.]"); ;
                }

                //B Writing
                return tcpConnector.WriteRequest(cmdMaker.MakeWriteCommand(msg.OwnerTag.DeviceType,
                                    msg.OwnerTag.AddressDec, msg.OwnerTag.Size, msg.OwnerTag.Values.Bytes));

            }
            catch (Exception ex)
            {
                this.onLog(eLogLevel.ERROR, "ERROR", ex.ToString());
                return false;
            }
            finally
            {
                endProcess();
            }
        }

        public bool WriteWordMessage(WordMessage msg)
        {
            try
            {
                while (!this.startProcess())
                {
                    Thread.Sleep(1);
                }

                if (!this.tcpConnector.IsConnected)
                {
                    throw new MelsecQException("Can not execute read/write action [Tcp Satate is Disconnected.]"); ;
                }

                // Only the message's owner tag is sent; unlike WriteEventMessage, no word groups
                // are written.
                return tcpConnector.WriteRequest(cmdMaker.MakeWriteCommand(msg.OwnerTag.DeviceType,
                                    msg.OwnerTag.AddressDec, msg.OwnerTag.Size, msg.OwnerTag.Values.Bytes));

            }
            catch (Exception ex)
            {
                this.onLog(eLogLevel.ERROR, "ERROR", ex.ToString());
                return false;
            }
            finally
            {
                endProcess();
            }
        }

        public bool WriteWordGroupMessage(WordGroupMessage msg)
        {
            try
            {
                while (!this.startProcess())
                {
                    Thread.Sleep(1);
                }

                if (!this.tcpConnector.IsConnected)
                {
                    throw new MelsecQException("Can not execute read/write action [Tcp Satate is Disconnected.]"); ;
                }

                //Work A Word일때 최대 점수가 480이다.
                foreach (TagGroup group in msg.WordTagGroup.Values)
                {
                    // Uses the same group loop as WriteEventMessage, but no owner tag follows.
                    // True means every group was written, and a message with no groups also
                    // returns true.
                    if (!tcpConnector.WriteRequest(cmdMaker.MakeWriteCommand(group[0].DeviceType,
                    group.Address.StartAddressDEC, group.Address.Size, msg.GetWordTagBytes(group.Name))))
                    {
                        this.onLog(eLogLevel.ERROR, "ERROR", "WORD WRITE FAIL");
                        return false;
                    }
                }
                return true;

            }
            catch (Exception ex)
            {
                this.onLog(eLogLevel.ERROR, "ERROR", ex.ToString());
                return false;
            }
            finally
            {
                endProcess();
            }
        }


        /// <summary>
        /// Writes any tag straight from its own device type, decimal address, size and value bytes,
        /// without the composition check WriteEventMessage makes.
        /// </summary>
        public bool WriteTag(TagBase tag)
        {
            try
            {
                while (!this.startProcess())
                {
                    Thread.Sleep(1);
                }

                if (!this.tcpConnector.IsConnected)
                {
                    throw new MelsecQException("Can not execute read/write action [Tcp Satate is Disconnected.]"); ;
                }

                //B Writing
                return tcpConnector.WriteRequest(cmdMaker.MakeWriteCommand(tag.DeviceType,
                                    tag.AddressDec, tag.Size, tag.Values.Bytes));

            }
            catch (Exception ex)
            {
                this.onLog(eLogLevel.ERROR, "ERROR", ex.ToString());
                return false;
            }
            finally
            {
                endProcess();
            }

        }
        /// <summary>
        /// 단순 Request이나 cmdOrder가 Null이면 0x01로 채운 값을 return
        /// </summary>
        /// <param name="cmdOrder"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private McRpy readRequest(CommandOrder cmdOrder, string name)
        {
            // With no command, it returns a fixed twelve-byte reply of 0x01 without sending
            // anything over the connection.
            if (cmdOrder != null)
                return tcpConnector.ReadRequest(cmdOrder, name);
            else
                return new McRpy(new byte[] { 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01 });
        }
        /// <summary>
        /// The array overload uses the same fallback when the list is null.
        /// </summary>
        private McRpy readRequest(CommandOrder[] cmdOrderList, string name)
        {
            if (cmdOrderList != null)
                return tcpConnector.ReadRequest(cmdOrderList, name);
            else
                return new McRpy(new byte[] { 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01 });
        }

        private void repeatRead()
        {

            // Passed to PlcMap as false during the first full polling cycle and as true on every
            // later cycle.
            bool isNowFirst = false;
            McRpy rpy = null;
            // The read commands are built once below, each time the polling thread starts.
            Dictionary<DEVICE, AddressCollection> bitAddress = PlcMap.Instance.BitAddress;
            Dictionary<DEVICE, List<AddressCollection>> wordAddress = PlcMap.Instance.WordAddress;

            Dictionary<DEVICE, CommandOrder> bitReadCmdBufferList = new Dictionary<DEVICE, CommandOrder>();
            Dictionary<DEVICE, List<CommandOrder[]>> wordReadCmdBufferList = new Dictionary<DEVICE, List<CommandOrder[]>>();

            //Make Command of b, w Device
            foreach (var val in bitAddress.Keys)
            {
                // Only B gets a bit read command; any other bit device in the map is ignored.
                switch (val)
                {
                    case DEVICE.B:
                        // One command covers the whole B range, from its decimal start address for
                        // its size.
                        bitReadCmdBufferList.Add(val, this.cmdMaker.MakeBitRead(DEVICE.B,
                            bitAddress[DEVICE.B].StartAddressDEC, bitAddress[DEVICE.B].Size));
                        break;
                    default:
                        break;
                }
            }
            foreach (var val in wordAddress.Keys)
            {
                // Only D and W get word read commands, with one command array for each address
                // collection.
                switch (val)
                {
                    case DEVICE.D:
                        wordReadCmdBufferList.Add(val, this.cmdMaker.MakeWordRead(DEVICE.D, wordAddress[DEVICE.D]));
                        break;
                    case DEVICE.W:
                        wordReadCmdBufferList.Add(val, this.cmdMaker.MakeWordRead(DEVICE.W, wordAddress[DEVICE.W]));
                        break;
                    default:
                        break;
                }
            }

            while (true)
            {
                bool isStarted = false;

                //읽기 오류가 나면 tcp connection을 끈어버린뒤 thread에서 나간다.
                //flush후 끊어야함.
                try
                {
                    // When a public call holds the flag, this cycle is skipped. The continue still
                    // runs the finally block, so the 10 ms pause applies and endProcess is not
                    // called for a flag this loop does not hold.
                    if (!startProcess()) //전송중일때는 Bypass
                    {
                        continue;
                    }
                    isStarted = true;

                    //==========================================================
                    //B DeviceType Read
                    //Work B
                    foreach (var deviceType in bitReadCmdBufferList.Keys)
                    {
                        // The reply body becomes a BitArray, which is handed to PlcMap together
                        // with the configured range size.
                        rpy = readRequest(bitReadCmdBufferList[deviceType], "repeatWork");
                        System.Collections.BitArray arr = McConverter.ComposeToBitArray(rpy.ToBodyBytes());
                        PlcMap.Instance.Update_B(arr, bitAddress[deviceType].Size, isNowFirst);
                    }
                    //==========================================================
                    //W DeviceType Read
                    //Work D, W
                    foreach (var deviceType in wordReadCmdBufferList.Keys)
                    {
                        // Index j pairs each address collection with the command array built for
                        // it, so both lists must keep the same order and length.
                        for (int j = 0; j < wordAddress[deviceType].Count(); j++)
                        {
                            rpy = readRequest(wordReadCmdBufferList[deviceType][j], "repeatWork");
                            // Each reply is converted to words and stored from that collection's
                            // decimal start address.
                            PlcMap.Instance.Update_W(deviceType, McConverter.ComposeToWord(rpy.ToBodyBytes()),
                                                                wordAddress[deviceType][j].StartAddressDEC, isNowFirst);
                        }
                    }
                    isNowFirst = true;
                }
                catch (MelsecQException mc)
                {
                    // A protocol error flushes the connector and is logged before the connection
                    // is dropped. The loop then ends, and polling restarts only when
                    // tcpConnector_Connected starts a new thread.
                    tcpConnector.Flush();
                    onLog(eLogLevel.ERROR, "ERROR", mc.ToString());
                    tcpConnector.TerminateByExecption();
                    break;
                }
                catch (ThreadAbortException)
                {
                    // Thread aborts and every other exception skip the flush and the log, but they
                    // still drop the connection and leave the loop.
                    tcpConnector.TerminateByExecption();
                    break;
                }
                catch (Exception)
                {
                    tcpConnector.TerminateByExecption();
                    break;
                }
                finally
                {
                    // Releases the flag only when this cycle took it, then pauses 10 ms, so
                    // consecutive cycles are at least 10 ms apart.
                    if (isStarted)
                    {
                        this.endProcess();
                    }
                    Thread.Sleep(10);
                }

            }//end while
        }//end method

        #region Public Speical member
        public byte PcNo
        {
            get { return pcNo; }
            // Rebuilding the maker changes the commands for later public calls, while a running
            // polling thread keeps the commands it built when it started.
            set { pcNo = value; cmdMaker = new McCommandMaker(netNo, pcNo); }
        }
        public byte NetNo
        {
            get { return netNo; }
            set { netNo = value; cmdMaker = new McCommandMaker(netNo, pcNo); }
        }
        /// <summary>
        /// Read by TryConnectToPLC, and defaults to the loopback address.
        /// </summary>
        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }
        public int PortNo
        {
            get { return portNo; }
            set { portNo = value; }
        }
        /// <summary>
        /// Reflects the connector's state. The public calls check this same value after taking the
        /// flag.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return tcpConnector.IsConnected;
            }
        }
        #endregion
    }//end class
}
