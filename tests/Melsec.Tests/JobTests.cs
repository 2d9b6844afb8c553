/*
 * Drives MelsecComunicator end to end against McPlcServer through the Melsec.Tests Rig. Each test
 * opens a Rig, which starts the server, initializes and starts the driver, waits for Connected and
 * lets a few polls pass. The test then sets device memory or bits on the server and checks driver
 * reads, raised change events, or the server's memory and recorded request frames.
 */
using System.IO;
using System.Linq;
using McPlc;
using SELTEVIA.MelsecQ;
using SELTEVIA.MelsecQ.Melsec;
using SELTEVIA.MelsecQ.Model;
using Xunit;

namespace Melsec.Tests
{
    /// <summary>
    /// Jobs 1-7 of the driver, through MelsecComunicator against the McPlc stand-in.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Job1_TagMapIsReadSavedAndLoaded()
        {
            MelsecComunicator driver = new MelsecComunicator();
            // As the reload asserts, the third argument ends up as Port after a save and reload.
            McTagConfig config = driver.ReadConfig(Path.Combine(Rig.Home, "McTagMap.xml"), "", "1234");
            string saved = Path.Combine(Path.GetTempPath(), "Melsec.Tests.saved.xml");
            driver.SaveConfig(config, saved);
            // The one-argument overload reads back the saved file on its own.
            McTagConfig again = driver.ReadConfig(saved);

            Assert.Equal("1234", again.Port);
            Assert.Equal("127.0.0.1", again.IPAddress);
            Assert.Equal(new[] { "LoadReq", "LoadReqRPY", "Mon" }, again.MessageList.Select(m => m.Name));
            Assert.Equal(eDataFormat.I4, again.MessageList[0].TagGroupList[0].TagList[2].DataFormat);
            using (Rig rig = new Rig())
            {
                EventMessage load = rig.Driver.GetMcEventMessage("LoadReq");
                // The word group is keyed by its full name "LoadReq.Data", and the reply message
                // is linked by its name, LoadReqRPY.
                Assert.Equal(new[] { "LotId", "Count", "Total" }, load.WordTagGroup["LoadReq.Data"].TagNames());
                Assert.Equal("LoadReqRPY", load.ReplyEventMessage.Name);
            }
        }

        [Fact]
        public void Job2_StartConnectsReconnectsAfterADropAndStops()
        {
            using (Rig rig = new Rig())
            {
                Assert.True(rig.Driver.IsConnected);
                // Rig.Start already consumed the first Connected signal, so this wait can only
                // succeed on a new connection made after the drop.
                rig.Plc.DropConnection();
                Assert.True(rig.Disconnected.WaitOne(5000));
                Assert.True(rig.Connected.WaitOne(5000));

                // IsConnected is already false when Stop returns; the Disconnected signal follows
                // within 1 s.
                rig.Driver.Stop();
                Assert.False(rig.Driver.IsConnected);
                Assert.True(rig.Disconnected.WaitOne(1000));

                // Started again on the same driver, it connects and its events still bring their groups.
                rig.Start();
                // D1004 holds LoadReq.Data.Count. The four words D1000–D1003 before it hold the
                // eight-character LotId. Bit 0x100 triggers LoadReq.
                rig.Plc.SetWords(McPlcServer.D, 1004, 42);
                rig.Plc.SetBit(0x100, true);
                McMessage load = rig.WaitEvent("LoadReq");
                Assert.Equal(42, load.WordTagGroup["LoadReq.Data"]["LoadReq.Data.Count"].Values.IntVal);
            }
        }

        [Fact]
        public void Job3_PollingRaisesChangesAndATriggerBringsItsGroups()
        {
            using (Rig rig = new Rig())
            {
                // Word W0 is Mon.G.Speed and bit 0x10 is Mon.G.Run. WaitEvent skips any other
                // change events queued in between.
                rig.Plc.SetWords(McPlcServer.W, 0, 77);
                Assert.Equal(77, rig.WaitEvent("Mon.G.Speed").OwnerTag.Values.IntVal);
                rig.Plc.SetBit(0x10, true);
                Assert.True(rig.WaitEvent("Mon.G.Run").OwnerTag.Values.BitVal);

                // Each word is decoded high byte first: 0x4142 and 0x4344 give "ABCD", and the two
                // 0x2020 words give four spaces.
                rig.Plc.SetWords(McPlcServer.D, 1000, 0x4142, 0x4344, 0x2020, 0x2020, 5);
                rig.Plc.SetBit(0x100, true);
                McMessage load = rig.WaitEvent("LoadReq");
                Assert.IsType<EventMessage>(load);
                Assert.True(load.OwnerTag.Values.BitVal);
                TagGroup data = load.WordTagGroup["LoadReq.Data"];
                Assert.Equal("ABCD    ", data["LoadReq.Data.LotId"].Values.ASCIIVal);
                Assert.Equal(5, data["LoadReq.Data.Count"].Values.IntVal);
            }
        }

        [Fact]
        public void Job4_ReadsABitARawWordBlockAndADecodedTag()
        {
            using (Rig rig = new Rig())
            {
                rig.Plc.SetBit(0x10, true);
                // D1004 = 0xFFFE reads as a signed Count of -2. Total reads D1005 as the low word
                // and D1006 as the high word: 0xFFFE7960 is -100000.
                rig.Plc.SetWords(McPlcServer.D, 1000, 0x4C4F, 0x5431, 0x2020, 0x2020, 0xFFFE, 0x7960, 0xFFFE);

                Assert.True(rig.Driver.ReadBit("Mon.G.Run"));
                // Raw word reads return each word low byte first: 0x4C4F and 0x5431 give 4F 4C 31
                // 54. The ASCII tag decodes the same words as "LOT1".
                Assert.Equal(new byte[] { 0x4F, 0x4C, 0x31, 0x54 }, rig.Driver.ReadWord(DEVICE.D, 1000, 2));
                Assert.Equal("LOT1    ", rig.Driver.ReadWord("LoadReq.Data.LotId").Values.ASCIIVal);
                Assert.Equal(-2, rig.Driver.ReadWord("LoadReq.Data.Count").Values.IntVal);
                Assert.Equal("-100000", rig.Driver.ReadWord("LoadReq.Data.Total").Values.StringVal);
            }
        }

        [Fact]
        public void Job5_WritesABitAndAWordTag()
        {
            using (Rig rig = new Rig())
            {
                // Bit 0x11 is preset so the checks below show that writing Run at 0x10 leaves its
                // neighbours 0x11 and 0x14 as they were.
                rig.Plc.SetBit(0x11, true);
                Assert.True(rig.Driver.WriteBit("Mon.G.Run", true));
                Assert.True(rig.Driver.WriteWord("Mon.G.Speed", new U2TagValue(1234)));

                Assert.True(rig.Plc.GetBit(0x10));
                Assert.True(rig.Plc.GetBit(0x11));
                Assert.False(rig.Plc.GetBit(0x14));
                Assert.Equal(1234, rig.Plc.GetWords(McPlcServer.W, 0, 1)[0]);

                // Reading back gives the tag's full eight characters, padded with spaces.
                Assert.True(rig.Driver.WriteWord("LoadReq.Data.LotId", new ASCIITagValue("XY7", 4)));
                Assert.Equal("XY7     ", rig.Driver.ReadWord("LoadReq.Data.LotId").Values.ASCIIVal);
            }
        }

        [Fact]
        public void Job6_AnEventReplyWritesItsWordGroupsThenTheOwnerBit()
        {
            using (Rig rig = new Rig())
            {
                // D2001 is preset so the check below shows that writing Ack at D2000 leaves the
                // next word untouched.
                rig.Plc.SetWords(McPlcServer.D, 2001, 0x7777);
                EventMessage reply = rig.Driver.GetMcEventMessage("LoadReqRPY");
                reply.SetWordValue("Data", "Ack", 3);
                // The reply counts as composed only once its owner bit value is set too.
                Assert.False(reply.IsComposeCompleted);
                reply.SetOwnerTagValue(true);
                Assert.True(reply.IsComposeCompleted);

                // The request count before the write lets Skip isolate the frames that
                // WriteEventMessage sends.
                int before = rig.Plc.Requests.Count;
                Assert.True(rig.Driver.WriteEventMessage(reply));

                Assert.Equal(new ushort[] { 3, 0x7777 }, rig.Plc.GetWords(McPlcServer.D, 2000, 2));
                Assert.True(rig.Plc.GetBit(0x200));
                // Keeps the request frames whose bytes 11 and 12 are 0x01 and 0x14, here taken as
                // the writes. Byte 18 is the device code, so the order D then B shows the word
                // group is written before the owner bit at B 0x200.
                byte[][] writes = rig.Plc.Requests.Skip(before).Where(f => f[11] == 0x01 && f[12] == 0x14).ToArray();
                Assert.Equal(new byte[] { McPlcServer.D, McPlcServer.B }, writes.Select(f => f[18]));
            }
        }

        [Fact]
        public void Job7_MessageListsAndLogging()
        {
            using (Rig rig = new Rig())
            {
                Assert.Equal(new[] { "LoadReq", "LoadReqRPY" }, rig.Driver.GetEventMessageList().Select(m => m.Name));
                // The bit messages are sorted because their order is not fixed by the test.
                Assert.Equal(new[] { "LoadReq", "LoadReqRPY", "Mon.G.Run" }, rig.Driver.GetBitMessageList().Select(m => m.Name).OrderBy(n => n));
                Assert.Equal(5, rig.Driver.GetWordMessageList().Count);
                Assert.Equal(10, rig.Driver.GetMcMessageList().Count);
                Assert.Null(rig.Driver.GetMcWordMessage("No.Such.Tag"));

                // An unknown tag name gives null instead of an exception. The error is reported
                // through LogEvent, which is awaited for up to 3 s before the check.
                Assert.Null(rig.Driver.ReadBit("No.Such.Tag"));
                System.Threading.SpinWait.SpinUntil(() => rig.Log.Any(l => l.StartsWith("ERROR READ FAIL")), 3000);
                Assert.Contains(rig.Log, l => l.StartsWith("ERROR READ FAIL") && l.Contains("No.Such.Tag"));
                Assert.Contains(rig.Log, l => l.StartsWith("INFO Connected"));
                Assert.NotEmpty(Directory.GetFiles(Rig.LogDir, "ZaldaLix_PLC_*.Log"));
            }
        }
    }
}
