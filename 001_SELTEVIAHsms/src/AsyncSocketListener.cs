/*
 * Accepts TCP connections on one IPv4 port in an asynchronous loop and hands each accepted socket
 * to subscribers. Listen binds to every local address and issues the first BeginAccept. Each
 * completion in AcceptCallback raises Accepted and then calls Accept again, so one accept is
 * pending at a time while listening. Stop closes the listening socket and clears _listener, which
 * ends the loop. Socket failures are reported through Error, and every step writes text through
 * LogEvent.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace SELTEVIA.Hsms
{
    [Serializable]
    internal class AsyncSocketListener
    {
        /// <summary>
        /// Accepted and Error are public delegate fields rather than events, so outside code can
        /// replace or invoke them directly. Their handlers run on the thread that completes the
        /// accept.
        /// </summary>
        public EventHandler<SocketAcceptEventArgs> Accepted;        
        public EventHandler<SocketErrorEventArgs> Error;

        public event LogEventHandler LogEvent;

        private Socket _listener;
        private int _port;

        public AsyncSocketListener()
        {
            this.raiseLogEvent("Ctor()");
        }

        public void Listen(int port)
        {
            this.raiseLogEvent(string.Format("Listen() Port({0})", port));

            // An instance holds one listening socket at a time, so Stop must run before Listen can
            // be called again.
            if (_listener != null)
            {
                this.raiseLogEvent("Previous socket instance is alive.");
                throw new InvalidOperationException("Previous socket instance is alive.");
            }

            try
            {
                _port = port;
                _listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _listener.Bind(new IPEndPoint(IPAddress.Any, _port));
                _listener.Listen(0);
                this.Accept();
            }            
            catch (Exception ex)
            {
                this.raiseLogEvent("Listen()", ex);
                // Closing and clearing the half-built socket after a failed Bind or Listen lets a
                // later Listen call start over.
                if (_listener != null)
                {
                    _listener.Close();
                }
                _listener = null;
                throw ex;
            }
        }

        public void Stop()
        {
            this.raiseLogEvent("Stop()");

            try
            {
                // When nothing is listening, _listener is null and this call throws. The catch
                // only logs it, and finally still leaves _listener null.
                _listener.Close();
            }                
            catch (Exception ex)
            {
                this.raiseLogEvent("Stop()", ex);                
            }
            finally
            {
                _listener = null;
            }
        }

        private void Accept()
        {
            this.raiseLogEvent("Accept()");

            try
            {
                // The listening socket itself is passed as state, so the callback can tell whether
                // the completed accept still belongs to the current listen.
                _listener.BeginAccept(new AsyncCallback(AcceptCallback), _listener);
            }
            catch (SocketException ex)
            {
                this.raiseLogEvent("Accept()", ex);
                this.OnError(new SocketErrorEventArgs("AsyncSocketListener", "StartAccept()", ex));
            }            
            catch (Exception ex)
            {
                this.raiseLogEvent("Accept()", ex);   
            }
        }

        private void AcceptCallback(IAsyncResult ar)
        {
            this.raiseLogEvent("AcceptCallback()");

            try
            {
                Socket listener = (Socket)ar.AsyncState;
                Socket socket = listener.EndAccept(ar);

                this.raiseLogEvent("Accepted. RemoteEnd({0})", socket.RemoteEndPoint.ToString());
                // A failing Accepted handler is only logged, so one bad subscriber does not stop
                // the accept loop.
                try
                {
                    this.OnAccept(new SocketAcceptEventArgs(socket));
                }
                catch (Exception ex)
                {
                    this.raiseLogEvent("AcceptCallback()", ex);
                }
                // Calling Accept again after each connection keeps the loop going. This class
                // keeps no reference to the accepted socket.
                this.Accept();
            }
            catch (SocketException ex)
            {
                this.raiseLogEvent("AcceptCallback()", ex);
                this.OnError(new SocketErrorEventArgs("AsyncSocketListener", "AcceptCallBack()", ex));
                // The loop restarts only when the completed socket is still the current one, so it
                // stops once Stop has cleared or replaced _listener.
                if (ar.AsyncState == _listener)
                {
                    this.Accept();
                }
            }            
            catch (Exception ex)
            {
                // Exceptions other than SocketException are only logged and do not start another
                // accept.
                this.raiseLogEvent("AcceptCallback()", ex);
            }
        }

        protected virtual void OnAccept(SocketAcceptEventArgs e)
        {
            EventHandler<SocketAcceptEventArgs> handler = this.Accepted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnError(SocketErrorEventArgs e)
        {
            EventHandler<SocketErrorEventArgs> handler = this.Error;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void raiseLogEvent(string log)
        {
            if (this.LogEvent != null)
            {
                this.LogEvent(log);
            }
        }

        private void raiseLogEvent(string format, params object[] args)
        {
            this.raiseLogEvent(string.Format(format, args));
        }

        /// <summary>
        /// Calls such as raiseLogEvent("Listen()", ex) bind here rather than to the params
        /// overload, because Exception is the more specific match.
        /// </summary>
        private void raiseLogEvent(string log, Exception ex)
        {
            this.raiseLogEvent(log + ", " + ex.ToString());
        }
    }
}
