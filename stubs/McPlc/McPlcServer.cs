// Stand-in for a PLC's Ethernet port speaking the MC protocol, 3E frame, binary code, which
// can't be had here. It answers on 127.0.0.1: batch read (command 0401) and batch write (1401),
// in word units (sub 0000) on B, W, D and ZR and in bit units (sub 0001) on B, over an in-memory
// device memory, with error end codes for requests it can't serve.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace McPlc
{
    public class McPlcServer : IDisposable
    {
        // Device codes of the frames.
        public const byte B = 0xA0, W = 0xB4, D = 0xA8, ZR = 0xB0;

        // End codes: unknown command/subcommand, device range exceeded, too many points, data length wrong.
        public const ushort WrongCommand = 0xC059, RangeExceeded = 0xC056, PointsOverflow = 0xC051, WrongDataLength = 0xC061;
        public const int MaxWords = 960, MaxBits = 7168;

        private readonly object memLock = new object();
        private readonly bool[] bits;
        private readonly Dictionary<byte, ushort[]> words = new Dictionary<byte, ushort[]>();
        private readonly List<byte[]> requests = new List<byte[]>();
        private TcpListener listener;
        private Thread acceptThread;
        private TcpClient current;
        private volatile bool running;
        private ushort injectedEndCode;
        private int injectedCommand;

        /// <param name="points">points of each device: bits of B, words of W, D and ZR</param>
        public McPlcServer(int points = 65536)
        {
            bits = new bool[points];
            words[W] = new ushort[points];
            words[D] = new ushort[points];
            words[ZR] = new ushort[points];
        }

        public int Port { get; private set; }

        public void Start(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            running = true;
            acceptThread = new Thread(acceptLoop) { IsBackground = true, Name = "McPlc" };
            acceptThread.Start();
        }

        public void Stop()
        {
            running = false;
            listener?.Stop();
            DropConnection();
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>Closes the client's connection; the next client is accepted again.</summary>
        public void DropConnection()
        {
            lock (memLock)
            {
                current?.Close();
            }
        }

        /// <summary>
        /// The next request (with command 0x0401 or 0x1401 only, when given) is answered with this
        /// end code and not carried out.
        /// </summary>
        public void InjectEndCode(ushort endCode, int command = 0)
        {
            lock (memLock) { injectedEndCode = endCode; injectedCommand = command; }
        }

        /// <summary>Every request frame received so far.</summary>
        public List<byte[]> Requests
        {
            get { lock (memLock) { return new List<byte[]>(requests); } }
        }

        public bool IsClientConnected
        {
            get { lock (memLock) { return current != null && current.Connected; } }
        }

        public void SetBit(int address, bool value)
        {
            lock (memLock) { bits[address] = value; }
        }

        public bool GetBit(int address)
        {
            lock (memLock) { return bits[address]; }
        }

        public void SetWords(byte device, int address, params ushort[] values)
        {
            lock (memLock) { Array.Copy(values, 0, words[device], address, values.Length); }
        }

        public ushort[] GetWords(byte device, int address, int count)
        {
            ushort[] result = new ushort[count];
            lock (memLock) { Array.Copy(words[device], address, result, 0, count); }
            return result;
        }

        private void acceptLoop()
        {
            while (running)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                lock (memLock) { current = client; }
                try
                {
                    serve(client.GetStream());
                }
                catch (Exception)
                {
                    // The client went away or sent a frame that is not 3E binary: drop it.
                }
                finally
                {
                    client.Close();
                    lock (memLock) { current = null; }
                }
            }
        }

        private void serve(NetworkStream stream)
        {
            while (true)
            {
                byte[] head = readExactly(stream, 9);
                if (head[0] != 0x50 || head[1] != 0x00)
                {
                    throw new IOException("not a 3E binary request");
                }
                byte[] body = readExactly(stream, head[7] | head[8] << 8);
                byte[] frame = new byte[9 + body.Length];
                Array.Copy(head, frame, 9);
                Array.Copy(body, 0, frame, 9, body.Length);
                lock (memLock) { requests.Add(frame); }
                byte[] reply = answer(head, body);
                stream.Write(reply, 0, reply.Length);
            }
        }

        private static byte[] readExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new IOException("closed");
                read += n;
            }
            return buffer;
        }

        /// <summary>
        /// body: timer(2) command(2) subcommand(2) address(3) device(1) points(2) data.
        /// </summary>
        private byte[] answer(byte[] head, byte[] body)
        {
            if (body.Length < 12)
            {
                return reply(head, WrongDataLength, null, body);
            }
            int command = body[2] | body[3] << 8;
            int sub = body[4] | body[5] << 8;
            int address = body[6] | body[7] << 8 | body[8] << 16;
            byte device = body[9];
            int points = body[10] | body[11] << 8;
            int dataLength = body.Length - 12;
            bool bitUnits = sub == 0x0001;
            bool read = command == 0x0401;

            lock (memLock)
            {
                // An injected end code is used once and then cleared, ahead of every other check,
                // so even a request that is otherwise valid gets that code and changes no memory.
                if (injectedEndCode != 0 && (injectedCommand == 0 || injectedCommand == command))
                {
                    ushort code = injectedEndCode;
                    injectedEndCode = 0;
                    return reply(head, code, null, body);
                }
                // Any device code other than B, W, D and ZR gets WrongCommand here, though a real
                // PLC also reads and writes other devices such as X, Y and M.
                if ((command != 0x0401 && command != 0x1401) || (sub != 0x0000 && sub != 0x0001)
                    || (device != B && !words.ContainsKey(device)) || (bitUnits && device != B))
                {
                    return reply(head, WrongCommand, null, body);
                }
                if (points < 1 || points > (bitUnits ? MaxBits : MaxWords))
                {
                    return reply(head, PointsOverflow, null, body);
                }
                // B in word units: each word holds 16 points from the start address, lowest in bit 0.
                int span = device == B && !bitUnits ? points * 16 : points;
                if (address + span > (device == B ? bits.Length : words[device].Length))
                {
                    return reply(head, RangeExceeded, null, body);
                }
                int expected = read ? 0 : (bitUnits ? (points + 1) / 2 : points * 2);
                if (dataLength != expected)
                {
                    return reply(head, WrongDataLength, null, body);
                }
                if (read)
                {
                    return reply(head, 0, bitUnits ? readBits(address, points) : readWords(device, address, points), body);
                }
                if (bitUnits)
                {
                    writeBits(address, points, body, 12);
                }
                else
                {
                    writeWords(device, address, points, body, 12);
                }
                return reply(head, 0, new byte[0], body);
            }
        }

        // Bit units: two points per byte, the first in the high nibble; 1 = ON.
        private byte[] readBits(int address, int points)
        {
            byte[] data = new byte[(points + 1) / 2];
            for (int i = 0; i < points; i++)
            {
                if (bits[address + i]) data[i / 2] |= (byte)(i % 2 == 0 ? 0x10 : 0x01);
            }
            return data;
        }

        private void writeBits(int address, int points, byte[] body, int offset)
        {
            for (int i = 0; i < points; i++)
            {
                bits[address + i] = (body[offset + i / 2] & (i % 2 == 0 ? 0xF0 : 0x0F)) != 0;
            }
        }

        private ushort wordAt(byte device, int address, int index)
        {
            if (device != B) return words[device][address + index];
            ushort value = 0;
            for (int b = 0; b < 16; b++)
            {
                if (bits[address + index * 16 + b]) value |= (ushort)(1 << b);
            }
            return value;
        }

        private byte[] readWords(byte device, int address, int points)
        {
            byte[] data = new byte[points * 2];
            for (int i = 0; i < points; i++)
            {
                ushort value = wordAt(device, address, i);
                data[i * 2] = (byte)value;
                data[i * 2 + 1] = (byte)(value >> 8);
            }
            return data;
        }

        private void writeWords(byte device, int address, int points, byte[] body, int offset)
        {
            for (int i = 0; i < points; i++)
            {
                ushort value = (ushort)(body[offset + i * 2] | body[offset + i * 2 + 1] << 8);
                if (device != B)
                {
                    words[device][address + i] = value;
                    continue;
                }
                for (int b = 0; b < 16; b++)
                {
                    bits[address + i * 16 + b] = (value & (1 << b)) != 0;
                }
            }
        }

        /// <summary>
        /// D0 00, the request's network, PC, I/O and station, length, end code, then the data; an
        /// error reply carries the request's routing bytes, command and subcommand instead.
        /// </summary>
        private static byte[] reply(byte[] head, ushort endCode, byte[] data, byte[] body)
        {
            List<byte> error = new List<byte>();
            if (endCode != 0)
            {
                error.AddRange(new[] { head[2], head[3], head[4], head[5], head[6] });
                for (int i = 2; i < 6; i++) error.Add(i < body.Length ? body[i] : (byte)0);
            }
            byte[] payload = endCode == 0 ? data : error.ToArray();
            byte[] frame = new byte[11 + payload.Length];
            frame[0] = 0xD0;
            Array.Copy(head, 2, frame, 2, 5);
            frame[7] = (byte)(payload.Length + 2);
            frame[8] = (byte)((payload.Length + 2) >> 8);
            frame[9] = (byte)endCode;
            frame[10] = (byte)(endCode >> 8);
            Array.Copy(payload, 0, frame, 11, payload.Length);
            return frame;
        }
    }
}
