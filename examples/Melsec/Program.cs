// Example: the PLC driver SELTEVIA.MelsecQ against the McPlc stand-in (started in-process on a free
// loopback port), doing the host's part of jobs 1-7: tag map, connect, polling events, reads,
// writes, an event reply, message lists and logging. Usage: mono MelsecExample.exe [tag map file]
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using McPlc;
using SELTEVIA.MelsecQ;
using SELTEVIA.MelsecQ.Melsec;
using SELTEVIA.MelsecQ.Model;

namespace MelsecExample
{
    public static class Program
    {
        private static int passed, failed;
        private static readonly BlockingCollection<McMessage> events = new BlockingCollection<McMessage>();

        private static void Check(string job, bool ok, object shown)
        {
            Console.WriteLine("{0} {1}: {2}", ok ? "ok  " : "FAIL", job, shown);
            if (ok) passed++; else failed++;
        }

        /// <summary>The next change event for this message name, skipping others.</summary>
        private static McMessage WaitEvent(string name)
        {
            McMessage m;
            while (events.TryTake(out m, 5000))
            {
                if (m.Name == name) return m;
            }
            return null;
        }

        public static int Main(string[] args)
        {
            string home = AppDomain.CurrentDomain.BaseDirectory;
            string map = args.Length > 0 ? args[0] : Path.Combine(home, "McTagMap.xml");
            McPlcServer plc = new McPlcServer();
            plc.Start();
            Console.WriteLine("McPlc stand-in on 127.0.0.1:{0}", plc.Port);
            MelsecComunicator melsec = new MelsecComunicator();

            // 1. Load, read and save the tag map (the PLC address and port are overridden).
            McTagConfig config = melsec.ReadConfig(map, "127.0.0.1", plc.Port.ToString());
            if (config == null)
            {
                Console.WriteLine("tag map {0} {1}", map, File.Exists(map) ? "could not be read" : "is missing");
                return 1;
            }
            Check("1 read tag map", config != null && config.MessageList.Count == 3, string.Join(", ", config.MessageList.Select(m => m.Type + " " + m.Name)));
            string saved = Path.Combine(home, "McTagMap.saved.xml");
            melsec.SaveConfig(config, saved);
            Check("1 save tag map", melsec.ReadConfig(saved).Port == plc.Port.ToString(), saved);

            // 2. Initialize and Start: connect.
            AutoResetEvent connected = new AutoResetEvent(false), disconnected = new AutoResetEvent(false);
            int logLines = 0;
            melsec.Connected += info => connected.Set();
            melsec.Disconnected += info => disconnected.Set();
            melsec.LogEvent += (level, time, name, text) => Interlocked.Increment(ref logLines);
            melsec.McMessageChangedEvent += m => events.Add(m);
            melsec.Initialize(saved, Path.Combine(home, "log"), "", "");
            // The jobs below use these tags of the sample map.
            string[] names = melsec.GetMcMessageList().Select(m => m.Name).ToArray();
            string absent = new[] { "LoadReq", "LoadReqRPY", "LoadReq.Data.LotId", "LoadReq.Data.Count", "LoadReq.Data.Total",
                "LoadReqRPY.Data.Ack", "Mon.G.Run", "Mon.G.Speed" }.FirstOrDefault(name => !names.Contains(name));
            if (absent != null)
            {
                Console.WriteLine("tag map {0} has no tag {1}", map, absent);
                return 1;
            }
            melsec.Start();
            Check("2 Start connects", connected.WaitOne(5000) && melsec.IsConnected, "IsConnected=" + melsec.IsConnected);

            // 4. Read: the PLC holds "LOT1" (first character in the high byte), -2 and -100000.
            plc.SetWords(McPlcServer.D, 1000, 0x4C4F, 0x5431, 0x2020, 0x2020, 0xFFFE, 0x7960, 0xFFFE);
            byte[] raw = melsec.ReadWord(DEVICE.D, 1000, 4);
            Check("4 read raw words D1000x4", raw != null && raw.SequenceEqual(new byte[] { 0x4F, 0x4C, 0x31, 0x54, 0x20, 0x20, 0x20, 0x20 }), raw == null ? "null" : BitConverter.ToString(raw));
            string lot = melsec.ReadWord("LoadReq.Data.LotId").Values.ASCIIVal;
            Check("4 read A tag LotId", lot == "LOT1    ", "'" + lot + "'");
            TagValue total = melsec.ReadWord("LoadReq.Data.Total").Values;
            Check("4 read I4 tag Total", total.StringVal == "-100000", total.StringVal);
            Check("4 read bit Mon.G.Run", melsec.ReadBit("Mon.G.Run") == false, "OFF");

            // 5. Write a word tag and a bit (B11, beside Run at B10, must stay ON).
            plc.SetBit(0x11, true);
            bool? wordOk = melsec.WriteWord("Mon.G.Speed", new U2TagValue(1234));
            Check("5 write word Mon.G.Speed", wordOk == true && plc.GetWords(McPlcServer.W, 0, 1)[0] == 1234, "W0=" + plc.GetWords(McPlcServer.W, 0, 1)[0]);
            bool? bitOk = melsec.WriteBit("Mon.G.Run", true);
            Check("5 write bit Mon.G.Run", bitOk == true && plc.GetBit(0x10) && plc.GetBit(0x11) && melsec.ReadBit("Mon.G.Run") == true,
                string.Format("B10={0} B11={1} B14={2}", plc.GetBit(0x10), plc.GetBit(0x11), plc.GetBit(0x14)));

            // 3. Polling: the written word shows as a change; the trigger bit B100 brings its group.
            McMessage speed = WaitEvent("Mon.G.Speed");
            Check("3 change event Mon.G.Speed", speed != null && speed.OwnerTag.Values.IntVal == 1234, speed == null ? "none" : speed.ToLogString(true));
            plc.SetBit(0x100, true);
            McMessage load = WaitEvent("LoadReq");
            Check("3 event LoadReq with its group", load is EventMessage && load.OwnerTag.Values.BitVal
                && load.WordTagGroup["LoadReq.Data"]["LoadReq.Data.Count"].Values.IntVal == -2, load == null ? "none" : load.ToLogString(true));

            // 6. Compose and write the reply: word group first, then the owner bit.
            plc.SetWords(McPlcServer.D, 2001, 0x7777);
            EventMessage reply = melsec.GetMcEventMessage("LoadReqRPY");
            reply.SetWordValue("Data", "Ack", 1);
            reply.SetOwnerTagValue(true);
            bool? replyOk = reply.IsComposeCompleted ? melsec.WriteEventMessage(reply) : false;
            ushort[] d2000 = plc.GetWords(McPlcServer.D, 2000, 2);
            Check("6 write reply LoadReqRPY", replyOk == true && d2000[0] == 1 && d2000[1] == 0x7777 && plc.GetBit(0x200),
                string.Format("D2000={0} D2001={1:X4} B200={2}", d2000[0], d2000[1], plc.GetBit(0x200)));

            // 2. A dropped link is reported and connected again.
            plc.DropConnection();
            bool down = disconnected.WaitOne(5000);
            Check("2 reconnect after a drop", down && connected.WaitOne(8000) && melsec.IsConnected, "Disconnected=" + down + ", IsConnected=" + melsec.IsConnected);

            // 7. Message lists and logging.
            Check("7 message lists", melsec.GetEventMessageList().Count == 2 && melsec.GetBitMessageList().Count == 3
                && melsec.GetWordMessageList().Count == 5 && melsec.GetMcMessageList().Count == 10,
                string.Format("{0} event, {1} bit, {2} word messages", melsec.GetEventMessageList().Count, melsec.GetBitMessageList().Count, melsec.GetWordMessageList().Count));
            string[] logs = Directory.GetFiles(Path.Combine(home, "log"), "ZaldaLix_PLC_*");
            Check("7 logging", logLines > 0 && logs.Length > 0, logLines + " LogEvent lines, file " + string.Join(" ", logs.Select(Path.GetFileName)));

            // 2. Stop.
            melsec.Stop();
            Check("2 Stop", !melsec.IsConnected && disconnected.WaitOne(1000), "IsConnected=" + melsec.IsConnected);
            plc.Stop();
            Console.WriteLine("{0} passed, {1} failed", passed, failed);
            return failed == 0 ? 0 : 1;
        }
    }
}
