/*
 * Keeps one TCP connection, opened by Connect or handed in through Accept, and reads
 * length-prefixed frames from it: a 4-byte big-endian length, then that many body bytes. Reads
 * chain through callbacks, from ReceiveHeader to ReceiveHeaderCallback to Receive and
 * ReceiveCallback and back again. Only one read is pending at a time, and every read shares one
 * state object whose buffer grows as a body arrives. Each finished body goes into a queue that a
 * thread-pool worker drains, raising Received in arrival order. Send writes raw bytes either
 * blocking or asynchronously, and a socket failure is logged through LogEvent and usually ends in
 * Close, which raises Closed.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Threading;

namespace SELTEVIA.Hsms
{
    /// <summary>
    ///This class implements non-blocking socket.
    /// </summary>
    [Serializable()]
    internal class AsyncSocketClient
    {
        /// <summary>
        /// Milliseconds allowed for body reads. The constructor sets it to 5000, and Receive raises
        /// anything below 3000 to 3000.
        /// </summary>
        private int _timeout;
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        private Socket _socket;
        /// <summary>
        /// The current connection. It is null before Connect or Accept and after Close, which is
        /// how the callbacks and IsConnected tell a live socket from a finished one.
        /// </summary>
        public Socket Socket
        {
            get { return _socket; }
            private set { _socket = value; }
        }

        /// <summary>
        /// Socket.Connected reflects the last completed I/O, so this can stay true for a vanished
        /// peer until a read or send fails.
        /// </summary>
        public bool IsConnected 
        { 
            get { return (Socket != null) && Socket.Connected;}
        }

        /// <summary>
        /// The one state object shared by every read. Buffer holds incoming bytes, Pos counts bytes
        /// received so far and Size the bytes wanted. With one read pending at a time,
        /// ReceiveHeader and ReceiveHeaderCallback reset Pos and Size between frames instead of
        /// making a new object.
        /// </summary>
        private SocketStateObject _socketStateObject = new SocketStateObject(null, 8192);
        /// <summary>
        /// Holds finished messages (byte arrays) for the Received worker, and also serves as the
        /// lock object for checks of _isWorking.
        /// </summary>
        private Queue _recvQueue = new Queue();
        /// <summary>
        /// True while a thread-pool worker is draining _recvQueue, so addQueue does not start a
        /// second one.
        /// </summary>
        private bool _isWorking;

        #region 构造方法

        public AsyncSocketClient()
        {
            Timeout = 5000;
        }

        #endregion

        #region 连接到远端

        /// <summary>
        /// This method establish connection to a server.
        /// </summary>
        /// <param name="remoteAddress">Server IP address</param>
        /// <param name="remotePort">Server Port Number</param>
        public void Connect(string remoteAddress, int remotePort)
        {
            // Only starts the connection. Parse or socket-creation errors are logged, clear Socket
            // and are rethrown to the caller, while the outcome of the connect itself arrives
            // later in ConnectCallback. IPAddress.Parse accepts a literal address only, not a host
            // name.
            try
            {
                raiseLogEvent("Connect - Address({0}), Port({1})", remoteAddress, remotePort);
                //Create IPEndPoint object having Remote Address and port.
                IPAddress ipAddress = IPAddress.Parse(remoteAddress.Trim());
                IPEndPoint ep = new IPEndPoint(ipAddress, remotePort);

                //create AsyncSocket object
                this.Socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                //Begin connection to remote IPEndPoint using asyncronous method. 
                this.Socket.BeginConnect(ep, new AsyncCallback(ConnectCallback), this.Socket);
            }
            catch (Exception ex)
            {
                raiseLogEvent("Connect()", ex);
                Socket = null;
                throw ex;
            }
        }
        #endregion

        #region 接受

        /// <summary>
        /// Adopts a socket that is already connected and starts the header read at once; unlike
        /// Connect, it raises no Connected event.
        /// </summary>
        public void Accept(System.Net.Sockets.Socket socket)
        {
            Socket = socket;
            ReceiveHeader();
        }
        #endregion

        #region 关闭Socket

        /// <summary>
        /// 关闭连接。
        /// </summary>
        public void Close()
        {
            // The finally block clears Socket and raises Closed on every call, even when Socket is
            // already null, because the early return still runs finally. Handlers can therefore
            // see Closed more than once when several failure paths each call Close.
            try
            {
                //shutdown and close the current asynchronous connection.
                raiseLogEvent("Close()");
                if (Socket == null) return;
                Socket.Shutdown(SocketShutdown.Both);
                Socket.Close();
            }
            catch (Exception e)
            {
                raiseLogEvent("Close()", e);
            }
            finally
            {
                Socket = null;
                OnClose(new SocketCloseEventArgs());
            }
        }
        #endregion

        #region 发送

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="sendData"></param>
        public bool Send(byte[] sendData, bool blocking)
        {
            // In blocking mode, true means Socket.Send took every byte. In non-blocking mode, true
            // comes back as soon as BeginSend is issued, and the real count arrives later through
            // SendCompleted. Any exception, including from a null Socket or null sendData, closes
            // the connection and returns false; only a SocketException also raises Error.
            try
            {
                raiseLogEvent("Send() ({0}) bytes", sendData.Length);
                if (blocking)
                {
                    int sendBytes = Socket.Send(sendData);
                    return (sendBytes == sendData.Length);
                }
                else
                {
                    //Begin Asynchronous Send_Communication using BeginSend with following flags.
                    Socket.BeginSend(sendData, 0, sendData.Length, SocketFlags.None, new AsyncCallback(SendCallback), Socket);

                    return true;
                }
            }
            catch (SocketException socketEx)
            {
                raiseLogEvent("Send()", socketEx);
                OnError(new SocketErrorEventArgs("AsyncSocketClient", "Send()", socketEx));
                Close();
            }
            catch (ObjectDisposedException objectEx)
            {
                raiseLogEvent("Send()", objectEx);
                Close();
            }
            catch (Exception e)
            {
                raiseLogEvent("Send()", e);
                Close();
            }
            return false;
        }
        #endregion

        #region 接收

        private void ReceiveHeader()
        {
            // The next 4 bytes land at the start of the shared buffer. The header read passes
            // timeout -1, so no timer is armed and the connection may stay idle between messages.
            _socketStateObject.Pos = 0;
            _socketStateObject.Size = 4;
            Receive(4, new AsyncCallback(ReceiveHeaderCallback), -1);
        }

        /// <summary>
        /// Body reads use ReceiveCallback and the Timeout property, so a body that stalls past the
        /// timeout closes the connection.
        /// </summary>
        private void Receive(int size)
        {
            Receive(size, new AsyncCallback(ReceiveCallback), Timeout); 
        }

        private void Receive(int size, AsyncCallback callback, int timeout)
        {
            try
            {
                raiseLogEvent("Receive() " + size.ToString());
                // The long arithmetic keeps Pos + size from overflowing int when a header
                // announces a length near int.MaxValue.
                long end = (long)_socketStateObject.Pos + size;
                if (size > 0 && _socketStateObject.Buffer.Length < end)
                {
                    // Grow the buffer step by step as data arrives instead of allocating the announced length up front.
                    long grown = Math.Max(_socketStateObject.Buffer.Length * 2L, _socketStateObject.Pos + 1L);
                    // Worked example with a 8192-byte buffer, Pos 0 and size 20000: end is 20000
                    // and grown is 16384, so only 16384 bytes are requested. The next
                    // Receive(3616) gives grown 32768, capped to 20000, and asks for the last
                    // 3616. Because of this cut, ReceiveCallback must keep reading until Pos
                    // reaches Size.
                    int capacity = (int)Math.Min(grown, end);
                    byte[] buffer = new byte[capacity];
                    Array.Copy(_socketStateObject.Buffer, buffer, _socketStateObject.Pos);
                    _socketStateObject.Buffer = buffer;
                    // The copy keeps the Pos bytes already received. size shrinks to the room
                    // actually added, which is never more than the caller asked for.
                    size = capacity - _socketStateObject.Pos;
                }

                // The timeout is never set below 3000 ms. The header read passes -1, so it gets
                // 3000. This property governs synchronous reads on the socket; body reads also
                // get a timer on the pending read below.
                Socket.ReceiveTimeout = (timeout < 3000) ? 3000 : timeout;
                // Captured before BeginReceive so the timer's state names the socket this read was
                // issued on; ReceiveTimeoutCallback compares it with the current Socket.
                System.Net.Sockets.Socket sock = Socket;

                //Start receive data asynchronously using BeginReceive() function.
                IAsyncResult ar = Socket.BeginReceive(_socketStateObject.Buffer, _socketStateObject.Pos,
                    size, SocketFlags.None, callback, _socketStateObject);
                // Only a non-negative timeout arms this one-shot wait. It fires when the read
                // completes (timedOut false) or after the clamped sock.ReceiveTimeout; for
                // example, a Timeout of 1000 waits 3000 ms.
                if (timeout >= 0)
                {
                    ThreadPool.RegisterWaitForSingleObject(ar.AsyncWaitHandle, ReceiveTimeoutCallback,
                        sock, sock.ReceiveTimeout, true);
                }
            }
            catch (SocketException socketEx)
            {
                raiseLogEvent("Receive()", socketEx);
                OnError(new SocketErrorEventArgs("AsyncSocketClient", "Receive()", socketEx));
                Close();
            }
            catch (ObjectDisposedException objectEx)
            {
                raiseLogEvent("Receive()", objectEx);
                Close();
            }
            catch (Exception e)
            {
                // This also catches the ArgumentOutOfRangeException that BeginReceive throws for a
                // negative size, such as one from a header announcing a negative length. It also
                // catches the NullReferenceException raised when Socket was already cleared by
                // Close.
                raiseLogEvent("Receive()", e);
                Close();
            }
        }

        private void ReceiveTimeoutCallback(object state, bool timedOut)
        {
            // Returns early when the read finished in time, or when the socket it was armed for is
            // no longer current. A late timer from a closed or replaced connection therefore
            // cannot close the new one.
            if (!timedOut || !ReferenceEquals(state, Socket)) return;
            raiseLogEvent("Receive timeout.");
            Close();
        }
        #endregion

        #region Connect回调

        //-----------------------连接回调---------------------------

        /// <summary>
        ///11.	Callback function for Connecting<br/>
        ///This is the function called upon the BeginConnect connects to the specified host.<br/>
        ///This function will call the callback funtion specified in BeginConnect function(ConnectCallback). <br/>
        /// </summary>
        /// <param name="ar"></param>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                raiseLogEvent("ConnectCallback()");
                // The socket comes from AsyncState, the one BeginConnect was called on. A
                // SocketException here raises Error but does not call Close or raise Closed.
                System.Net.Sockets.Socket sock = (System.Net.Sockets.Socket)ar.AsyncState;
                sock.EndConnect(ar);

                raiseLogEvent("Connect completed.");
                // Connected handlers run on this callback thread before the first header read is
                // issued.
                OnConnect(new SocketConnectionEventArgs());

                //Start receive data.
                ReceiveHeader();
            }
            catch (SocketException socketEx)
            {
                raiseLogEvent("ConnectCallback()", socketEx);
                OnError(new SocketErrorEventArgs("AsyncSocketClient", "ConnectCallBack()", socketEx));
            }
            catch (ObjectDisposedException objectEx)
            {
                raiseLogEvent("ConnectCallback()", objectEx);
                Socket = null;
            }
            catch(Exception e)
            {
                raiseLogEvent("ConnectCallback()", e);
            }

        }
        #endregion

        #region 接收回调
        //-------------------------接收回调---------------------------

        /// <summary>
        /// 接收头部的回调
        /// </summary>
        /// <param name="ar"></param>
        private void ReceiveHeaderCallback(IAsyncResult ar)
        {
            try
            {
                raiseLogEvent("ReceiveHeaderCallback()");
                //Create SocketPacket instance connection async result. 
                SocketStateObject state = (SocketStateObject)ar.AsyncState;

                //Call Socket.EndReceive and store the result in int variable.
                int byteLen = Socket.EndReceive(ar);
                raiseLogEvent("Received Header ({0})bytes.", byteLen);

                // All 4 bytes must arrive in this one read. Zero means the peer closed, and a
                // short read of 1 to 3 bytes is not continued, so both cases close the connection.
                if (byteLen == 4)
                {
                    byte[] lenBytes = new byte[byteLen];
                    Array.Copy(state.Buffer, lenBytes, byteLen);
                    // The length is big-endian on the wire, so a little-endian host reverses the
                    // bytes before ToInt32; for example, 00 00 01 00 gives 256.
                    if (BitConverter.IsLittleEndian) Array.Reverse(lenBytes);
                    int len = BitConverter.ToInt32(lenBytes, 0);
                    // Size becomes the body length and Pos restarts at 0, so the body overwrites
                    // the header bytes in the buffer.
                    _socketStateObject.Size = len;
                    _socketStateObject.Pos = 0;
                    Receive(len);
                }
                else 
                {
                    raiseLogEvent("Length Bytes Size is not 4. Drop the Received Length Bytes.");
                    Close();
                }
            }
            catch (SocketException socketEx)
            {
                raiseLogEvent("ReceiveHeaderCallback()", socketEx);
                OnError(new SocketErrorEventArgs("AsyncSocketClient", "ReceiveHeaderCallback()", socketEx));
                Close();
            }
            catch (ObjectDisposedException objectEx)
            {
                raiseLogEvent("ReceiveHeaderCallback()", objectEx);
                Close();
            }
            catch (Exception e)
            {
                raiseLogEvent("ReceiveHeaderCallback()", e);
                Close();
            }
        }

        /// <summary>
        /// 接收数据体的回调。
        /// </summary>
        /// <param name="ar"></param>
        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                raiseLogEvent("ReceiveCallback()");
                //Create SocketPacket instance connection async result. 
                SocketStateObject state = (SocketStateObject)ar.AsyncState;

                //Call Socket.EndReceive and store the result in int variable.
                int byteLen = Socket.EndReceive(ar);
                // Pos accumulates across partial reads until it reaches the Size taken from the
                // header.
                state.Pos += byteLen;
        
                raiseLogEvent("Received ({0})bytes.", byteLen);

                if (state.Pos >= state.Size)
                {
                    // The message is 4 bytes longer than the body: the body sits at offset 4, and
                    // the header is not copied back, so the first 4 bytes stay zero. The copy must
                    // happen before ReceiveHeader because the next read reuses the same buffer.
                    byte[] message = new byte[state.Size+4];
                    Array.Copy(state.Buffer, 0, message, 4, state.Size);
                    // The next header read is issued before the message is queued, so reading goes
                    // on while the worker handles this one.
                    ReceiveHeader();

                    addQueue(message);
                }
                else if(byteLen > 0)
                {
                    // Asks only for the remainder, which Receive may shrink further to fit the
                    // grown buffer.
                    Receive(state.Size - state.Pos);
                }
                else
                {
                    // Zero bytes before the body is complete means the peer closed the connection.
                    Close();
                }
            }
            catch (SocketException socketEx)
            {
                raiseLogEvent("ReceiveCallback()", socketEx);
                OnError(new SocketErrorEventArgs("AsyncSocketClient", "ReceiveCallBack()", socketEx));
                Close();
            }
            catch (ObjectDisposedException objectEx)
            {
                raiseLogEvent("ReceiveCallback()", objectEx);
                Close();
            }
            catch (Exception e)
            {
                raiseLogEvent("ReceiveCallback()", e);
                Close();
            }
        }

        #endregion

        #region 发送回调

        //-------------------------发送回调---------------------------
        /// <summary>
        /// Callback function for sending message.
        /// </summary>
        /// <param name="ar"></param>
        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                raiseLogEvent("SendCallback()");
                //Create socket connection instance from result.
                System.Net.Sockets.Socket sock = (System.Net.Sockets.Socket)ar.AsyncState;
                // EndSend's count is passed on through SendCompleted as is; nothing compares it
                // with the length that was sent.
                int sendBytes = sock.EndSend(ar);
                raiseLogEvent("Send complete ({0})bytes.", sendBytes);

                OnSendComplete(new SocketSendCompleteEventArgs(sendBytes));
            }
            catch (SocketException socketEx)
            {
                raiseLogEvent("SendCallback()", socketEx);
                OnError(new SocketErrorEventArgs("AsyncSocketClient", "SendCallBack()", socketEx));
                Close();
            }
            catch (ObjectDisposedException objectEx)
            {
                raiseLogEvent("SendCallback()", objectEx);
                Close();
            }
            catch (Exception e)
            {
                raiseLogEvent("SendCallback()", e);
                Close();
            }
        }

        #endregion

        #region 事件引发
        /// <summary>
        /// These events are public delegate fields. Each On method copies its field to a local
        /// before the null check, so the check and the call use the same delegate. Handlers run on
        /// whichever thread raises them: a socket callback, the timer, or the caller of Close or
        /// Send.
        /// </summary>
        public EventHandler<SocketCloseEventArgs> Closed;
        protected virtual void OnClose(SocketCloseEventArgs e)
        {
            EventHandler<SocketCloseEventArgs> handler = Closed;
            if (handler != null) handler(this, e);
        }
        public EventHandler<SocketConnectionEventArgs> Connected;
        protected virtual void OnConnect(SocketConnectionEventArgs e)
        {
            EventHandler<SocketConnectionEventArgs> handler = Connected;
            if (handler != null) handler(this, e);
        }

        public EventHandler<SocketErrorEventArgs> Error;
        protected virtual void OnError(SocketErrorEventArgs e)
        {
            EventHandler<SocketErrorEventArgs> handler = Error;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Received is raised only from the addQueue worker, one message at a time, never on the
        /// socket callback thread.
        /// </summary>
        public EventHandler<SocketReceiveEventArgs> Received;
        protected virtual void OnReceive(SocketReceiveEventArgs e)
        {
            EventHandler<SocketReceiveEventArgs> handler = Received;
            if (handler != null) handler(this, e);
        }

        public EventHandler<SocketSendCompleteEventArgs> SendCompleted;
        protected virtual void OnSendComplete(SocketSendCompleteEventArgs e)
        {
            EventHandler<SocketSendCompleteEventArgs> handler = SendCompleted;
            if (handler != null) handler(this, e);
        }
        #endregion

        /// <summary>
        /// Under the lock, the message is queued and, if a worker is already draining, the method
        /// returns. The worker clears _isWorking under the same lock when it finds the queue empty,
        /// so a message added at that moment is either taken by that worker or starts a new one.
        /// </summary>
        private void addQueue(byte[] message)
        {
            lock (_recvQueue)
            {
                _recvQueue.Enqueue(message);

                if (_isWorking) return;
            }

            //process message
            _isWorking = true;
            try
            {
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    while (true)
                    {
                        try
                        {
                            byte[] recv; 
                            lock (_recvQueue)
                            {
                                if (_recvQueue.Count == 0)
                                {
                                    _isWorking = false;
                                    break;
                                }

                                recv = (byte[])_recvQueue.Dequeue();
                            }

                            // The empty catch swallows handler exceptions so one failing handler
                            // does not stop delivery of later messages. The reported length
                            // includes the 4 leading bytes.
                            OnReceive(new SocketReceiveEventArgs(recv.Length, recv));
                        }
                        catch
                        {
                        }
                    }
                });
            }
            catch
            {
                // If the work item cannot be queued, the flag is reset so the next message tries
                // again; messages already queued wait until then.
                _isWorking = false;
            }
        }

        public event LogEventHandler LogEvent;

        #region private raiseLogEvent
        private void raiseLogEvent(string log)
        {
            if (LogEvent != null) LogEvent(log);
        }

        /// <summary>
        /// Callers passing a single string reach the overload above instead, so their text is not
        /// run through string.Format.
        /// </summary>
        private void raiseLogEvent(string format, params object[] args)
        {
            raiseLogEvent(string.Format(format, args));
        }

        private void raiseLogEvent(string log, Exception ex)
        {
            // ex.ToString() adds the exception type, message and stack trace to the log line.
            raiseLogEvent(log + ", " + ex.ToString());
        }
        #endregion
    }
}
