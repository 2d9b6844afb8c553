/*
 * Wraps a TCP socket in Begin/End asynchronous calls and reports outcomes through events rather
 * than return values or thrown exceptions. A client calls Connect, which resolves Address,
 * connects, raises OnConnect and then starts a receive loop. A server calls Listen, whose accept
 * loop raises OnAccept for each new connection and re-arms itself. The receive loop raises
 * OnReceive once per completed read, posts the next read only after handlers return, and closes
 * the socket when the peer sends zero bytes. Operation failures mostly become OnError events,
 * handler failures are logged, and all paths share the socket field, which Close clears.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace FENVATEC.NETWORK
{
    public class AsyncSocket : IDisposable
    {
        private Socket m_Socket = null;
        private string m_Address = string.Empty;
        /// <summary>
        /// Port used when no constructor or Connect/Listen overload sets one.
        /// </summary>
        private int m_Port = 5000;
        private string m_Name = string.Empty;
        /// <summary>
        /// True only between wrapping an already connected socket and the first OnReceive
        /// subscription; it makes that first add start Receive once.
        /// </summary>
        private bool m_ReceiveOnSubscribe = false;
        /// <summary>
        /// Backing delegate for OnReceive, whose add needs custom logic; Raise_OnReceive invokes
        /// this field directly.
        /// </summary>
        private AsyncSocketEventHandler m_OnReceive;

        public event AsyncSocketEventHandler OnAccept;
        public event AsyncSocketEventHandler OnConnect;
        public event AsyncSocketEventHandler OnClose;
        public event AsyncSocketEventHandler OnSend;
        /// <summary>
        /// Later subscriptions only add the handler; the loop already running, started by the first
        /// add or by OnConnectCallback, delivers to them too.
        /// </summary>
        public event AsyncSocketEventHandler OnReceive
        {
            add
            {
                m_OnReceive += value;
                // An accepted socket starts receiving with its first handler, so data the peer
                // sends at once waits in the socket instead of being raised to no one.
                if (m_ReceiveOnSubscribe)
                {
                    m_ReceiveOnSubscribe = false;
                    Receive();
                }
            }
            remove => m_OnReceive -= value;
        }
        public event AsyncSocketEventHandler OnError;

        /////////////////////////////////////////////////////////////////////////
        #region Properties
        public Socket Socket
        {
            get => m_Socket;
            set => m_Socket = value;

        }

        public string Address
        {
            get => m_Address;
            set => m_Address = value;
        }

        public int Port
        {
            get => m_Port;
            set => m_Port = value;
        }

        public string Name
        {
            get => m_Name;
            set => m_Name = value;
        }

        /// <summary>
        /// False while no socket exists; otherwise mirrors Socket.Connected, which reflects the
        /// state as of the socket's last operation.
        /// </summary>
        public bool Connected
        {
            get => m_Socket != null && m_Socket.Connected;
        }
        #endregion

        public AsyncSocket()
        {

        }

        /// <summary>
        /// Only stores the endpoint; nothing is resolved or opened until Connect or Listen.
        /// </summary>
        public AsyncSocket(string remoteAddress, int port)
        {
            try
            {
                m_Address = remoteAddress;
                m_Port = port;
            }
            catch(Exception e)
            {
                XLogger.Instance.Fatal(e);
            }
        }

        /// <summary>
        /// Wraps an accepted socket, which starts receiving when the first OnReceive handler is
        /// added. For an unconnected socket, reading the remote endpoint throws, so the local
        /// endpoint is used instead.
        /// </summary>
        public AsyncSocket(Socket socket)
        {
            try
            {
                m_Socket = socket;

                // With a null socket both endpoint reads throw and control lands in the outer
                // catch, so Address stays empty and no receive is armed.
                try
                {
                    IPEndPoint endPoint = (IPEndPoint)m_Socket.RemoteEndPoint; 
                    m_Address = endPoint.Address.ToString();
                    m_Port = endPoint.Port;
                }
                catch
                {
                    IPEndPoint endPoint = (IPEndPoint)m_Socket.LocalEndPoint;
                    m_Address = endPoint.Address.ToString();
                    m_Port = endPoint.Port;
                }

                // An unconnected socket is wrapped but does not start receiving when OnReceive is
                // subscribed.
                if (m_Socket != null && m_Socket.Connected)
                {
                    m_ReceiveOnSubscribe = true;
                }
            }
            catch(Exception e)
            {
                XLogger.Instance.Fatal(e);
            }
        }

        public void InitializeComponent()
        {
            try
            {

            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
            }
        }

        /// <summary>
        /// Closes only a connected socket; a non-null unconnected socket is left as is, and Close
        /// reports its own errors as OnError rather than in this catch.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (m_Socket != null)
                {
                    if (m_Socket.Connected) Close();
                }
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
            }
        }

        /// <summary>
        /// Yields the remote endpoint text, a colon and Name; when the remote endpoint can't be
        /// read it falls back to the local one, and if that fails too the result is an empty
        /// string, not Name. Only a missing socket returns Name alone.
        /// </summary>
        public override string ToString()
        {
            try
            {
                if (m_Socket == null) return Name;

                string name = string.Empty;

                try
                {
                    name = $"{m_Socket.RemoteEndPoint.ToString()}:{Name}";
                }
                catch
                {
                    try
                    {
                        name = $"{m_Socket.LocalEndPoint.ToString()}:{Name}";
                    }
                    catch
                    {

                    }
                }

                return name;
            }
            catch
            {
                return Name;
            }
        }

        /// <summary>
        /// Two wrappers are equal only when Name, Address and Port match and both hold the same
        /// Socket instance, compared by reference.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            AsyncSocket asocket = obj as AsyncSocket;

            if (asocket == null) return false;

            if (asocket.Name != Name) return false;
            if (asocket.m_Address != Address) return false;
            if (asocket.Port != Port) return false;
            if (asocket.Socket != Socket) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Each Raise_ method shields the caller from handler exceptions: the first throwing
        /// handler is logged, and handlers after it in the invocation list don't run for that
        /// event.
        /// </summary>
        protected virtual void Raise_OnAccept(AsyncSocketEventArgs e)
        {
            try
            {
                OnAccept?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }

        protected virtual void Raise_OnConnect(AsyncSocketEventArgs e)
        {
            try
            {
                OnConnect?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }

        protected virtual void Raise_OnClose(AsyncSocketEventArgs e)
        {
            try
            {
                OnClose?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }

        protected virtual void Raise_OnSend(AsyncSocketEventArgs e)
        {
            try
            {
                OnSend?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }

        protected virtual void Raise_OnReceive(AsyncSocketEventArgs e)
        {
            try
            {
                m_OnReceive?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }

        protected virtual void Raise_OnError(AsyncSocketEventArgs e)
        {
            try
            {
                OnError?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }

        /// <summary>
        /// Handler type for every event here; sender is the wrapper itself and arg carries the
        /// socket, bytes, tag or exception.
        /// </summary>
        public delegate void AsyncSocketEventHandler(AsyncSocket sender, AsyncSocketEventArgs arg);

        /// <summary>
        /// Does nothing when already connected. Only the first address DNS returns is tried; an
        /// empty result throws on the index and is reported as OnError. A socket set earlier is
        /// reused as it is, while a new one is IPv4 TCP with its receive buffer sized to
        /// AsyncObject.BUFFER_SIZE. The call returns before the connection completes; success shows
        /// up as OnConnect.
        /// </summary>
        public void Connect()
        {
            try
            {
                if (m_Socket != null && m_Socket.Connected) return;

                IPAddress[] addresses = Dns.GetHostAddresses(m_Address);
                IPEndPoint endPoint = new IPEndPoint(addresses[0], m_Port);

                if (m_Socket == null)
                {
                    m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    m_Socket.ReceiveBufferSize = AsyncObject.BUFFER_SIZE;
                }

                // The raw socket travels as the async state, so the callback ends the connect on
                // the same socket it began on even if the field changes meanwhile.
                m_Socket.BeginConnect(endPoint, new AsyncCallback(OnConnectCallback), m_Socket);
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs();
                arg.Exception = e;
                Raise_OnError(arg);
            }
            catch(Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs();
                arg.Exception = e;
                Raise_OnError(arg);
            }
        }

        /// <summary>
        /// When already connected this returns before storing the new host and port, so Address and
        /// Port keep the values of the live connection.
        /// </summary>
        public void Connect(string hostAddress, int port)
        {
            try
            {
                if (m_Socket != null && m_Socket.Connected) return;

                m_Address = hostAddress;
                m_Port = port;

                Connect();
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                Raise_OnError(arg);
            }
        }

        /// <summary>
        /// EndConnect rethrows any connect failure, which then goes to OnError with neither
        /// OnConnect nor a receive loop.
        /// </summary>
        protected void OnConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket socket = (Socket)ar.AsyncState;
                socket.EndConnect(ar);

                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(socket);
                Raise_OnConnect(arg);

                // Handlers may subscribe to OnReceive inside OnConnect, because the first read is
                // posted only after they return.
                Receive();
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                Raise_OnError(arg);
            }
        }

        /// <summary>
        /// A connected socket is shut down both ways and disconnected asynchronously, and the field
        /// is cleared later in OnCloseCallback; any other socket is closed and the field cleared at
        /// once, so later calls see no socket.
        /// </summary>
        public void Close()
        {
            try
            {
                if (m_Socket == null) return;
                if (m_Socket.Connected)
                {
                    m_Socket.Shutdown(SocketShutdown.Both);
                    // false means the socket is not kept for reuse after the disconnect.
                    m_Socket.BeginDisconnect(false, new AsyncCallback(OnCloseCallback), m_Socket);
                }
                else
                {
                    m_Socket.Close(100);
                    m_Socket = null;
                }
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                Raise_OnError(arg);
            }
        }

        /// <summary>
        /// OnClose is raised before EndDisconnect, so handlers see the socket while it is still
        /// bound. When it is no longer bound, only OnClose happens here and the socket is neither
        /// ended, closed nor cleared.
        /// </summary>
        protected void OnCloseCallback(IAsyncResult ar)
        {
            try
            {
                Socket socket = (Socket)ar.AsyncState;

                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(socket);
                Raise_OnClose(arg);

                if (socket.IsBound)
                {
                    socket.EndDisconnect(ar);
                    socket.Close();
                    // The field is cleared only if it still holds this socket, so a socket
                    // assigned through the Socket property meanwhile survives.
                    if (m_Socket == socket) m_Socket = null;
                }
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                Raise_OnError(arg);
            }
        }

        /// <summary>
        /// The send is queued and OnSend raised right away, before the bytes leave; completion
        /// itself raises no event. arg.Bytes is the caller's own array. The tag reaches only OnSend
        /// or OnError from this call, and with no socket the null access is reported as OnError.
        /// </summary>
        public void Send(byte[] buffer, object tag = null)
        {
            try
            {
                m_Socket.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(OnSendCallback), m_Socket);

                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Bytes = buffer;
                arg.Tag = tag;

                Raise_OnSend(arg);
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                arg.Tag = tag;

                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                arg.Tag = tag;

                Raise_OnError(arg);
            }
        }

        public void Send(byte[] buffer, int offset, int size, object tag = null)
        {
            try
            {
                m_Socket.BeginSend(buffer, offset, size, SocketFlags.None, new AsyncCallback(OnSendCallback), m_Socket);

                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                // Handlers receive buffer.Clone(offset, size), the sent range, rather than the
                // whole array.
                arg.Bytes = buffer.Clone(offset, size);
                arg.Tag = tag;

                Raise_OnSend(arg);
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                arg.Tag = tag;

                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                arg.Tag = tag;

                Raise_OnError(arg);
            }
        }
        
        /// <summary>
        /// Encodes with ASCII, where characters outside the ASCII range are replaced by '?' before
        /// sending.
        /// </summary>
        public void Send(string buffer, object tag = null)
        {
            try
            {
                byte[] byteBuffer = Encoding.ASCII.GetBytes(buffer);
                m_Socket.BeginSend(byteBuffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(OnSendCallback), m_Socket);

                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Bytes = byteBuffer;
                arg.Tag = tag;

                Raise_OnSend(arg);
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                arg.Tag = tag;

                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                arg.Tag = tag;

                Raise_OnError(arg);
            }
        }

        /// <summary>
        /// The send length is the encoded byte count, so a five-character string that the encoding
        /// turns into seven bytes sends all seven. A null encoding throws inside the try and is
        /// reported as OnError.
        /// </summary>
        public void Send(string buffer, Encoding encoding, object tag = null)
        {
            try
            {
                byte[] byteBuffer = encoding.GetBytes(buffer);
                m_Socket.BeginSend(byteBuffer, 0, byteBuffer.Length, SocketFlags.None, new AsyncCallback(OnSendCallback), m_Socket);

                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Bytes = byteBuffer;
                arg.Tag = tag;

                Raise_OnSend(arg);
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                arg.Tag = tag;

                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                arg.Tag = tag;


                Raise_OnError(arg);
            }
        }

        /// <summary>
        /// Only ends the send so a failure surfaces as OnError; that error carries no tag, since
        /// the tag isn't passed through the async state.
        /// </summary>
        protected void OnSendCallback(IAsyncResult ar)
        {
            try
            {
                Socket socket = (Socket)ar.AsyncState;
                int sent = socket.EndSend(ar);
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;

                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;

                Raise_OnError(arg);
            }
        }

        /// <summary>
        /// Each call posts one read into a fresh AsyncObject buffer of BUFFER_SIZE bytes, so reads
        /// never share a buffer. Errors here are reported with an argument that has no socket set.
        /// </summary>
        public void Receive()
        {
            try
            {
                AsyncObject ao = new AsyncObject(m_Socket);
                m_Socket.BeginReceive(ao.Buffer, 0, AsyncObject.BUFFER_SIZE, SocketFlags.None, new AsyncCallback(OnReceiveCallback), ao);                
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs();
                arg.Exception = e;
                Raise_OnError(arg);
            }
            catch(Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs();
                arg.Exception = e;
                Raise_OnError(arg);
            }
        }

        /// <summary>
        /// Runs once per completed read. Zero bytes means the peer closed its side, so the socket
        /// is closed and the loop ends without an event. Otherwise only the bytes read are passed
        /// on, and the next read is posted after OnReceive handlers return, so events from one loop
        /// don't overlap. Any exception ends the loop after OnError, since no new read is posted.
        /// </summary>
        protected void OnReceiveCallback(IAsyncResult ar)
        {
            try
            {
                AsyncObject ao = ar.AsyncState as AsyncObject;
                Socket socket = ao.Socket;
                int bytes = socket.EndReceive(ar);

                if (bytes == 0)
                {
                    Close();
                    return;
                }

                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(socket);
                // TCP keeps no message boundaries: a 40000-byte message needs at least two events,
                // since one read takes at most 32768 bytes at the default BUFFER_SIZE, leaving
                // 7232 or more for a later read.
                arg.Bytes = ao.Buffer.Clone(0, bytes);
                Raise_OnReceive(arg);

                Receive();
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;
                Raise_OnError(arg);
            }
        }

        /// <summary>
        /// Binds to the first address DNS returns for Address. ReuseAddress is set only on a socket
        /// created here, before Bind as the option requires; a socket assigned earlier is bound as
        /// it is. The accept loop starts here and continues in OnAcceptCallback.
        /// </summary>
        public void Listen(int backlog = 100)
        {
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(m_Address);
                IPEndPoint endPoint = new IPEndPoint(addresses[0], m_Port);

                if (m_Socket == null)
                {
                    m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                    m_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                }

                m_Socket.Bind(endPoint);
                m_Socket.Listen(backlog);
                m_Socket.BeginAccept(new AsyncCallback(OnAcceptCallback), m_Socket);
            }
            catch (SocketException e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;

                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;

                Raise_OnError(arg);
            }
        }

        /// <summary>
        /// Stores host and port even when Listen then fails; Listen reports its own failures as
        /// OnError, so this catch only logs what escapes that.
        /// </summary>
        public void Listen(string hostAddress, int port, int backlog = 100)
        {
            try
            {
                m_Address = hostAddress;
                m_Port = port;

                Listen(backlog);
            }
            catch(Exception e)
            {
                XLogger.Instance.Fatal(e);
            }
        }

        /// <summary>
        /// Each completion handles one connection and posts the next BeginAccept, keeping one
        /// accept pending at a time. The loop ends without an event once Close has cleared the
        /// field or the listening socket is no longer bound.
        /// </summary>
        protected void OnAcceptCallback(IAsyncResult ar)
        {
            try
            {
                if (m_Socket == null) return;

                Socket parentSocket = (Socket)ar.AsyncState;

                if (!parentSocket.IsBound) return;

                Socket childSocket;
                try
                {
                    childSocket = parentSocket.EndAccept(ar);
                }
                catch (SocketException se)
                {
                    AsyncSocketEventArgs errArg = new AsyncSocketEventArgs(m_Socket);
                    errArg.Exception = se;
                    Raise_OnError(errArg);

                    // A failed accept is reported and the loop continues, so one broken connection
                    // doesn't stop the listener.
                    m_Socket.BeginAccept(new AsyncCallback(OnAcceptCallback), m_Socket);
                    return;
                }

                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(childSocket);
                // OnAccept receives the raw child socket. Wrapped in AsyncSocket, it starts
                // receiving when the wrapper gets its first OnReceive handler.
                Raise_OnAccept(arg);

                // Posted only after OnAccept handlers return, so a slow handler delays accepting
                // the next connection.
                m_Socket.BeginAccept(new AsyncCallback(OnAcceptCallback), m_Socket);
            }
            catch (SocketException e)
            {
                // Reaching here, for example when BeginAccept throws, ends the accept loop after
                // OnError.
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;

                Raise_OnError(arg);
            }
            catch (Exception e)
            {
                AsyncSocketEventArgs arg = new AsyncSocketEventArgs(m_Socket);
                arg.Exception = e;

                Raise_OnError(arg);
            }
        }
    }

    //////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////
    public class AsyncSocketEventArgs : System.EventArgs
    {
        /// <summary>
        /// Carries what one event reports; Socket may be null, as for errors from Receive or
        /// Connect(). Bytes is set for send and receive, Exception for errors, and Tag only by
        /// Send.
        /// </summary>
        private Socket m_Socket = null;
        private byte[] m_Bytes = null;
        private object m_Tag = null;
        private Exception m_Exception = null;

        ///////////////////////////////////////////////////////////////////////
        #region Properties
        public Socket Socket
        {
            get => m_Socket;
            set => m_Socket = value;
        }

        public byte[] Bytes
        {
            get => m_Bytes;
            set => m_Bytes = value;
        }

        public Exception Exception
        {
            get => m_Exception;
            set => m_Exception = value;
        }

        public object Tag
        {
            get => m_Tag;
            set => m_Tag = value;
        }

        #endregion

        public AsyncSocketEventArgs()
        {

        }

        public AsyncSocketEventArgs(Socket socket)
        {
            m_Socket = socket;
        }        
    }

    //////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////
    public class AsyncObject
    {
        /// <summary>
        /// Public and mutable: read when each AsyncObject is built, in Receive for the read count,
        /// and by Connect for a new socket's receive buffer, so changing it affects later reads and
        /// new client sockets.
        /// </summary>
        public static int BUFFER_SIZE = 32768;

        private Socket m_Socket;
        private byte[] m_byteBuffer;

        public Socket Socket
        {
            get => m_Socket;
            set => m_Socket = value;
        }
        public byte[] Buffer
        {
            get => m_byteBuffer;
            set => m_byteBuffer = value;            
        }

        /// <summary>
        /// Holds one read's target socket and a fresh buffer; OnReceiveCallback takes the socket
        /// from here rather than from the field.
        /// </summary>
        public AsyncObject(Socket socket)
        {
            try
            {
                m_Socket = socket;
                m_byteBuffer = new byte[BUFFER_SIZE];
            }
            catch(Exception e)
            {
                XLogger.Instance.Fatal(e);
            }
        }
    }
}
