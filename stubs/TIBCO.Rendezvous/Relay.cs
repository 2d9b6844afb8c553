// Stand-in for the TIBCO.Rendezvous daemon: a relay on 127.0.0.1 that passes framed messages between
// the transports of one or more processes, per service. The first transport that finds no relay starts one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TIBCO.Rendezvous
{
    internal static class Relay
    {
        private static readonly Dictionary<int, TcpListener> running = new Dictionary<int, TcpListener>();
        private static readonly List<(TcpClient Client, string Service)> clients = new List<(TcpClient, string)>();

        /// <summary>Starts a relay on the port; false when another one already holds it.</summary>
        internal static bool Start(IPAddress address, int port)
        {
            lock (running)
            {
                if (running.ContainsKey(port)) return true;
                TcpListener listener = new TcpListener(address, port);
                try { listener.Start(); } catch (SocketException) { return false; }
                running[port] = listener;
                new Thread(() => Accept(listener)) { IsBackground = true, Name = "Relay " + port }.Start();
                return true;
            }
        }

        private static void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); } catch (Exception) { return; }
                new Thread(() => Serve(c)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient c)
        {
            var entry = (c, "");
            try
            {
                BinaryReader r = new BinaryReader(c.GetStream());
                entry = (c, r.ReadString());
                lock (clients) clients.Add(entry);
                while (true)
                {
                    byte[] frame = r.ReadBytes(r.ReadInt32());
                    (TcpClient Client, string Service)[] peers;
                    lock (clients) peers = clients.ToArray();
                    // Every frame goes to all clients of the same service, the sender included,
                    // whatever its subject; a Rendezvous daemon forwards a subject only to clients
                    // that listen to it.
                    foreach (var peer in peers)
                        if (peer.Service == entry.Item2) RelayClient.WriteFrame(peer.Client.GetStream(), frame);
                }
            }
            catch (Exception) { }
            lock (clients) clients.Remove(entry);
            c.Close();
        }
    }

    /// <summary>One transport's link to the relay: writes framed messages, reads the relayed ones on a thread.</summary>
    internal class RelayClient
    {
        private readonly TcpClient tcp;
        private readonly NetworkStream stream;

        internal RelayClient(string host, int port, string service, Action<Message> deliver)
        {
            IPAddress address = IPAddress.Parse(host == "localhost" ? "127.0.0.1" : host);
            for (int attempt = 0; tcp == null; attempt++)
            {
                TcpClient c = new TcpClient();
                try { c.Connect(address, port); tcp = c; }
                catch (SocketException e)
                {
                    c.Close();
                    if (attempt > 2) throw new RendezvousException("No relay on " + host + ":" + port + ": " + e.Message);
                    if (!Relay.Start(address, port)) Thread.Sleep(100);
                }
            }
            stream = tcp.GetStream();
            lock (stream) new BinaryWriter(stream).Write(service ?? "");
            new Thread(() =>
            {
                try
                {
                    BinaryReader r = new BinaryReader(stream);
                    while (true)
                    {
                        byte[] frame = r.ReadBytes(r.ReadInt32());
                        deliver(Message.Read(new BinaryReader(new MemoryStream(frame))));
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true, Name = "RelayClient " + port }.Start();
        }

        internal void Send(Message message)
        {
            MemoryStream ms = new MemoryStream();
            message.Write(new BinaryWriter(ms));
            try { WriteFrame(stream, ms.ToArray()); }
            catch (Exception e) { throw new RendezvousException("Send failed: " + e.Message); }
        }

        internal static void WriteFrame(NetworkStream s, byte[] frame)
        {
            byte[] buffer = new byte[4 + frame.Length];
            BitConverter.GetBytes(frame.Length).CopyTo(buffer, 0);
            frame.CopyTo(buffer, 4);
            lock (s) s.Write(buffer, 0, buffer.Length);
        }

        internal void Close() => tcp.Close();
    }
}
