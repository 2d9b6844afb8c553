/*
 * One background worker per Open owns the connect-and-read loop, while Send writes from the
 * caller's thread onto whatever stream the worker last published. The worker publishes tcpClient
 * and stream under syncRoot once connected and clears them in its finally; Close clears worker,
 * signals closed and closes the TcpClient under the same lock. The closed event is both the stop
 * flag the loop polls and the pause between reconnect attempts. Connected, Disconnected and
 * DataReceived are raised on the worker thread.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Calmefen.Common.Communication
{
    /// <summary>
    /// TCP client of the agent link. Each message travels as one frame: a 4-byte big-endian
    /// length, then the message bytes; DataReceived gets one whole message. After Open it keeps
    /// connecting, and reconnects after a lost link, until Close.
    /// </summary>
    public class Client
    {
        /// <summary>
        /// Pause in milliseconds after each failed or lost link; it is waited on closed, so Close
        /// cuts it short.
        /// </summary>
        private const int ReconnectInterval = 500;
        /// <summary>
        /// 16 MiB, 16,777,216 bytes; a larger announced length throws, which drops the link and
        /// leads to a reconnect.
        /// </summary>
        private const int MaxMessageLength = 16 * 1024 * 1024;

        public event Action<string> Connected;
        public event Action<string> Disconnected;
        public event Action<string, byte[]> DataReceived;
        public event Action<string> LogEvent;

        /// <summary>Connect and send timeout in milliseconds.</summary>
        public int Timeout { get; set; }

        private readonly object syncRoot = new object();
        /// <summary>
        /// Signaled means stopped: it starts set, Open resets it and Close sets it again.
        /// </summary>
        private readonly ManualResetEvent closed = new ManualResetEvent(true);
        private Thread worker;
        private TcpClient tcpClient;
        private NetworkStream stream;
        private string address;

        public Client()
        {
            Timeout = 5000;
        }

        public void Open(string ip, int port)
        {
            lock (syncRoot)
            {
                // A second Open while a worker runs is ignored, even with another address.
                if (worker != null)
                    return;

                address = string.Format("{0}:{1}", ip, port);
                closed.Reset();
                worker = new Thread(() => Run(ip, port)) { IsBackground = true, Name = "Client " + address };
                worker.Start();
            }
        }

        public void Close()
        {
            Thread running;
            lock (syncRoot)
            {
                running = worker;
                worker = null;
                closed.Set();
                // Closing the client breaks the worker's blocking read so its loop can see closed.
                if (tcpClient != null)
                    tcpClient.Close();
            }

            // No join when Close runs on the worker itself, such as from a DataReceived handler,
            // since it would wait on itself; otherwise it waits at most Timeout ms.
            if (running != null && running != Thread.CurrentThread)
                running.Join(Timeout);
        }

        public bool Send(byte[] data)
        {
            // Local copy, because the worker may clear the field at any time; it is null before
            // the first connect and between links.
            NetworkStream current = stream;
            if (current == null)
                return false;

            byte[] frame = new byte[4 + data.Length];
            // Big-endian length prefix: 300 bytes give 00 00 01 2C.
            frame[0] = (byte)(data.Length >> 24);
            frame[1] = (byte)(data.Length >> 16);
            frame[2] = (byte)(data.Length >> 8);
            frame[3] = (byte)data.Length;
            Buffer.BlockCopy(data, 0, frame, 4, data.Length);

            try
            {
                // Locks the stream object so frames from concurrent Send calls do not interleave.
                lock (current)
                {
                    current.Write(frame, 0, frame.Length);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log(string.Format("Send failed ({0}): {1}", address, ex.Message));
                current.Close();
                return false;
            }
        }

        private void Run(string ip, int port)
        {
            while (!closed.WaitOne(0))
            {
                TcpClient client = new TcpClient();
                bool linked = false;
                try
                {
                    IAsyncResult connecting = client.BeginConnect(ip, port, null, null);
                    // The timeout throws into the catch below, which logs it; the loop then
                    // retries after ReconnectInterval.
                    if (!connecting.AsyncWaitHandle.WaitOne(Timeout))
                        throw new TimeoutException(string.Format("Connect timeout ({0})", address));
                    client.EndConnect(connecting);
                    client.NoDelay = true;
                    client.SendTimeout = Timeout;

                    lock (syncRoot)
                    {
                        // Re-checked under the lock so a Close that ran during the connect cannot
                        // be followed by a published link; break still runs the finally, which
                        // closes this client.
                        if (closed.WaitOne(0))
                            break;
                        tcpClient = client;
                        stream = client.GetStream();
                    }
                    // Set only after the link is published, so Disconnected is raised only after a
                    // Connected.
                    linked = true;
                    Log("Connected " + address);
                    Raise(Connected);

                    byte[] message;
                    while ((message = ReadMessage(client.GetStream())) != null)
                    {
                        Action<string, byte[]> handler = DataReceived;
                        if (handler != null)
                        {
                            // A throwing handler is logged and the link stays up.
                            try { handler(address, message); }
                            catch (Exception ex) { Log("DataReceived handler: " + ex); }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (!closed.WaitOne(0))
                        Log(string.Format("Link error ({0}): {1}", address, ex.Message));
                }
                finally
                {
                    lock (syncRoot)
                    {
                        if (tcpClient == client)
                        {
                            tcpClient = null;
                            stream = null;
                        }
                    }
                    client.Close();
                }

                if (linked)
                {
                    Log("Disconnected " + address);
                    Raise(Disconnected);
                }
                closed.WaitOne(ReconnectInterval);
            }
        }

        /// <summary>One whole message, or null when the peer closed the link.</summary>
        private static byte[] ReadMessage(Stream input)
        {
            byte[] header = ReadExactly(input, 4);
            if (header == null)
                return null;

            // A first byte of 0x80 or more makes the length negative, which the next check
            // rejects.
            int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            if (length < 0 || length > MaxMessageLength)
                throw new InvalidDataException("Bad message length " + length);

            // A zero length yields an empty array, delivered as a message.
            return ReadExactly(input, length);
        }

        private static byte[] ReadExactly(Stream input, int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = input.Read(buffer, offset, count - offset);
                // Zero bytes read means the peer closed, even mid-message; the partial data is
                // dropped.
                if (read <= 0)
                    return null;
                offset += read;
            }
            return buffer;
        }

        private void Raise(Action<string> handler)
        {
            if (handler != null)
                handler(address);
        }

        private void Log(string log)
        {
            Action<string> handler = LogEvent;
            if (handler != null)
                handler(log);
        }
    }
}
