using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using SELTEVIA.MelsecQ.Model;

namespace SELTEVIA.MelsecQ.Melsec
{
    /// <summary>
    /// The TCP link to the PLC: connects and retries every ReConnInterval, sends one request and
    /// reads its one reply under a lock, and reports a dropped link off the caller's thread.
    /// </summary>
    internal class TcpConnector
    {
        public event ConnectionChangeEventHandler Connected;
        public event ConnectionChangeEventHandler Disconnected;
        public event LogEventHandller LogEvent;

        /// <summary>
        /// A reply frame starts with 9 bytes: subheader, network, PC, I/O, station, data length.
        /// </summary>
        private const int PrefixLength = 9;
        private const int ReceiveTimeout = 3000;

        private readonly object sync = new object();
        private readonly ManualResetEvent stopWait = new ManualResetEvent(false);
        private TcpClient client;
        private NetworkStream stream;
        private Thread connectThread;
        private volatile bool terminated;

        public string IpAddress { get; set; }
        public int Port { get; set; }
        public int ReConnInterval { get; set; } = 5000;

        public bool IsConnected
        {
            get { lock (sync) { return client != null && client.Connected; } }
        }

        /// <summary>
        /// Returns at once; a background thread connects, retrying until it succeeds or Terminate.
        /// </summary>
        public void TryConnect()
        {
            lock (sync)
            {
                terminated = false;
                stopWait.Reset();
                startConnectThread();
            }
        }

        private void startConnectThread()
        {
            if (terminated || client != null || (connectThread != null && connectThread.IsAlive))
            {
                return;
            }
            connectThread = new Thread(connectLoop);
            connectThread.IsBackground = true;
            connectThread.Start();
        }

        private void connectLoop()
        {
            while (!terminated)
            {
                TcpClient newClient = new TcpClient();
                try
                {
                    newClient.Connect(IpAddress, Port);
                    newClient.NoDelay = true;
                    newClient.ReceiveTimeout = ReceiveTimeout;
                    newClient.SendTimeout = ReceiveTimeout;
                    lock (sync)
                    {
                        if (terminated)
                        {
                            newClient.Close();
                            return;
                        }
                        client = newClient;
                        stream = newClient.GetStream();
                        // This thread's work is done; a drop seen inside the handlers below may
                        // start the next one.
                        connectThread = null;
                    }
                    Connected?.Invoke(string.Format("{0}:{1}", IpAddress, Port));
                    return;
                }
                catch (Exception ex)
                {
                    newClient.Close();
                    onLog(eLogLevel.ERROR, "Connect Fail", string.Format("{0}:{1} {2}", IpAddress, Port, ex.Message));
                }
                stopWait.WaitOne(ReConnInterval);
            }
        }

        /// <summary>
        /// Stops retrying and closes the link; raises no Disconnected.
        /// </summary>
        public bool Terminate()
        {
            lock (sync)
            {
                terminated = true;
            }
            stopWait.Set();
            close();
            return true;
        }

        /// <summary>
        /// Closes a failed link, raises Disconnected on another thread (the caller may be the
        /// thread its handler stops), then connects again unless Terminate has run.
        /// </summary>
        public void TerminateByExecption()
        {
            if (!close())
            {
                return;
            }
            string info = string.Format("{0}:{1}", IpAddress, Port);
            ThreadPool.QueueUserWorkItem(o =>
            {
                Disconnected?.Invoke(info);
                lock (sync)
                {
                    startConnectThread();
                }
            });
        }

        /// <summary>
        /// Returns whether there was an open link to close.
        /// </summary>
        private bool close()
        {
            lock (sync)
            {
                if (client == null)
                {
                    return false;
                }
                client.Close();
                client = null;
                stream = null;
                return true;
            }
        }

        /// <summary>
        /// Drops any reply bytes not yet read.
        /// </summary>
        public void Flush()
        {
            lock (sync)
            {
                try
                {
                    byte[] buffer = new byte[1024];
                    while (stream != null && stream.DataAvailable)
                    {
                        stream.Read(buffer, 0, buffer.Length);
                    }
                }
                catch (Exception ex)
                {
                    onLog(eLogLevel.ERROR, "Flush Fail", ex.Message);
                }
            }
        }

        /// <summary>
        /// Reply whatever its end code; a failed one has no body.
        /// </summary>
        public McRpy ReadRequest(byte[] cmd)
        {
            return new McRpy(request(cmd));
        }

        /// <summary>
        /// Throws MelsecQException on an error end code.
        /// </summary>
        public McRpy ReadRequest(CommandOrder cmdOrder, string name)
        {
            return new McRpy(request(cmdOrder.Command), name);
        }

        /// <summary>
        /// Sends every chunk in order and joins their bodies under the first reply's header.
        /// </summary>
        public McRpy ReadRequest(CommandOrder[] cmdOrders, string name)
        {
            byte[] header = null;
            List<byte> body = new List<byte>();
            foreach (CommandOrder order in cmdOrders)
            {
                McRpy rpy = new McRpy(request(order.Command), name);
                header = header ?? rpy.ToHeaderBytes();
                body.AddRange(rpy.ToBodyBytes());
            }
            return new McRpy(header, body.ToArray(), name);
        }

        /// <summary>
        /// True when every command got a reply with end code 0.
        /// </summary>
        public bool WriteRequest(List<CommandOrder> cmdOrders)
        {
            foreach (CommandOrder order in cmdOrders)
            {
                McRpy rpy = new McRpy(request(order.Command));
                if (!rpy.IsSuccess)
                {
                    onLog(eLogLevel.ERROR, "Write Fail", string.Format("{0} {1} : end code {2:X4}", order.Device, order.StartAddress, rpy.CompleteCode));
                    return false;
                }
            }
            return true;
        }

        private byte[] request(byte[] cmd)
        {
            lock (sync)
            {
                if (stream == null)
                {
                    throw new MelsecQException("Can not execute read/write action [Tcp Satate is Disconnected.]");
                }
                try
                {
                    stream.Write(cmd, 0, cmd.Length);
                    byte[] prefix = readExactly(PrefixLength);
                    byte[] frame = new byte[PrefixLength + BitConverter.ToUInt16(prefix, 7)];
                    Array.Copy(prefix, frame, PrefixLength);
                    Array.Copy(readExactly(frame.Length - PrefixLength), 0, frame, PrefixLength, frame.Length - PrefixLength);
                    return frame;
                }
                catch (IOException ex)
                {
                    throw new MelsecQException("PLC reply failed: " + ex.Message, ex);
                }
            }
        }

        private byte[] readExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new IOException("connection closed by the PLC");
                }
                read += n;
            }
            return buffer;
        }

        private void onLog(eLogLevel level, string message, string log)
        {
            LogEvent?.Invoke(level, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), message, log);
        }
    }
}
