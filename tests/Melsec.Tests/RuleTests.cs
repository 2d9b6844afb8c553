using System;
using System.IO;
using System.Linq;
using McPlc;
using SELTEVIA.MelsecQ;
using SELTEVIA.MelsecQ.Model;
using Xunit;

namespace Melsec.Tests
{
    /// <summary>
    /// The rules the jobs rest on: the frames sent, error end codes, long reads, value encoding
    /// and decoding.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Renders a captured frame as upper-case byte pairs split by single spaces, the form the
        /// expected frame strings below are written in.
        /// </summary>
        private static string hex(byte[] frame)
        {
            return BitConverter.ToString(frame).Replace("-", " ");
        }

        [Fact]
        public void FramesAre3EBinaryWithWordUnitsForWordsAndBitUnitsForB()
        {
            using (Rig rig = new Rig())
            {
                // Counting requests first lets Skip drop the priming pass and any polls before the
                // four calls.
                int before = rig.Plc.Requests.Count;
                rig.Driver.WriteWord("Mon.G.Speed", new U2TagValue(1234));
                rig.Driver.WriteBit("Mon.G.Run", true);
                rig.Driver.ReadBit("Mon.G.Run");
                rig.Driver.ReadWord(DEVICE.D, 1000, 7);
                // Leaves out the poll's word reads of B and W.
                string[] frames = rig.Plc.Requests.Skip(before)
                    .Where(f => !(f[11] == 0x01 && f[12] == 0x04 && f[13] == 0x00 && (f[18] == McPlcServer.B || f[18] == McPlcServer.W)))
                    .Select(hex).ToArray();

                // The four frames must appear in the same order as the four calls that sent them.
                Assert.Equal(new[]
                {
                    "50 00 00 FF FF 03 00 0E 00 00 00 01 14 00 00 00 00 00 B4 01 00 D2 04",
                    "50 00 00 FF FF 03 00 0D 00 00 00 01 14 01 00 10 00 00 A0 01 00 10",
                    "50 00 00 FF FF 03 00 0C 00 00 00 01 04 01 00 10 00 00 A0 01 00",
                    "50 00 00 FF FF 03 00 0C 00 00 00 01 04 00 00 E8 03 00 A8 07 00",
                }, frames);
            }
        }

        [Fact]
        public void ErrorEndCodesFailTheRequestOrDropThePollingLink()
        {
            using (Rig rig = new Rig())
            {
                // The two command values match the bytes 01 14 and 01 04 at offsets 11 and 12 of
                // the write and read frames. So this end code hits the next write, and the one
                // further down hits a poll read.
                rig.Plc.InjectEndCode(McPlcServer.RangeExceeded, 0x1401);
                Assert.False(rig.Driver.WriteWord("Mon.G.Speed", new U2TagValue(9)));
                Assert.Equal(0, rig.Plc.GetWords(McPlcServer.W, 0, 1)[0]);

                rig.Plc.InjectEndCode(McPlcServer.WrongCommand, 0x0401);
                // Connected was already consumed when the Rig started, so a second signal needs
                // the driver to reconnect after dropping the link.
                Assert.True(rig.Disconnected.WaitOne(5000));
                Assert.True(rig.Connected.WaitOne(5000));
            }
        }

        [Fact]
        public void PollsOver960WordsReadEachChunkFromItsOwnAddress()
        {
            using (Rig rig = new Rig("BigTagMap.xml"))
            {
                // D960 is the first word past a 960-word chunk. A poll that reread the first
                // chunk's address would show "AB" there instead of "XY".
                rig.Plc.SetWords(McPlcServer.D, 960, 0x5859);
                rig.Plc.SetWords(McPlcServer.D, 0, 0x4142);
                string text;
                // Events from before SetWords may still carry the old text, so the loop waits for
                // one that starts with "AB". A null from WaitEvent after 5 s fails the test with
                // an exception.
                do
                {
                    text = rig.WaitEvent("Big.G.Text").OwnerTag.Values.ASCIIVal;
                } while (!text.StartsWith("AB"));
                // Each word holds two characters, high byte first, so word 960 starts at character
                // 1920, and 0x5859 reads as "XY".
                Assert.Equal("XY", text.Substring(1920, 2));
            }
        }

        [Fact]
        public void AWordTagAtD20000InitialisesAndReportsItsValue()
        {
            string map = Path.Combine(Path.GetTempPath(), "Melsec.Tests.FarTagMap.xml");
            // The map's addresses are hex: 4E20 is D20000.
            File.WriteAllText(map,
@"<McTagConfig><IPAddress>127.0.0.1</IPAddress><Port>5000</Port><MessageList>
  <McMessageConfig><Type>Monitoring</Type><Name>Far</Name><Address>4E20</Address><Size>2</Size><DataFormat>I4</DataFormat><DeviceType>D</DeviceType><Division>0</Division>
    <TagGroupList><McTagGroupConfig><Name>Far.G</Name><TagList>
      <McTagItemConfig><Name>Far.G.Value</Name><Address>4E20</Address><Size>2</Size><DataFormat>I4</DataFormat><DeviceType>D</DeviceType><Division>0</Division></McTagItemConfig>
    </TagList></McTagGroupConfig></TagGroupList>
  </McMessageConfig>
</MessageList></McTagConfig>");
            using (Rig rig = new Rig(map))
            {
                // Low word first: 0x0001 << 16 | 0x86A0 is 0x186A0, which is 100000.
                rig.Plc.SetWords(McPlcServer.D, 20000, 0x86A0, 0x0001);
                Assert.Equal(100000, rig.WaitEvent("Far.G.Value").OwnerTag.Values.IntVal);
            }
        }

        [Fact]
        public void BitPollReadsTheWordsSpanningItsBTags()
        {
            string map = Path.Combine(Path.GetTempPath(), "Melsec.Tests.FarBitMap.xml");
            File.WriteAllText(map,
@"<McTagConfig><IPAddress>127.0.0.1</IPAddress><Port>5000</Port><MessageList>
  <McMessageConfig><Type>Monitoring</Type><Name>Bits</Name><Address>10</Address><Size>1</Size><DataFormat>BIT</DataFormat><DeviceType>B</DeviceType><Division>0</Division>
    <TagGroupList><McTagGroupConfig><Name>Bits.G</Name><TagList>
      <McTagItemConfig><Name>Bits.G.Near</Name><Address>10</Address><Size>1</Size><DataFormat>BIT</DataFormat><DeviceType>B</DeviceType><Division>0</Division></McTagItemConfig>
      <McTagItemConfig><Name>Bits.G.Far</Name><Address>2010</Address><Size>1</Size><DataFormat>BIT</DataFormat><DeviceType>B</DeviceType><Division>0</Division></McTagItemConfig>
    </TagList></McTagGroupConfig></TagGroupList>
  </McMessageConfig>
</MessageList></McTagConfig>");
            using (Rig rig = new Rig(map))
            {
                // B10 to B2010 is 8208 points: 513 words from B10.
                Assert.Contains(rig.Plc.Requests, f => f[11] == 0x01 && f[12] == 0x04 && f[18] == McPlcServer.B
                    && f[15] == 0x10 && f[19] == 0x01 && f[20] == 0x02);
                // B addresses in the map are hex, so this sets the bit of Bits.G.Far, the tag far
                // from the message's own address.
                rig.Plc.SetBit(0x2010, true);
                McMessage far = rig.WaitEvent("Bits.G.Far");
                Assert.True(far != null && far.OwnerTag.Values.BitVal, "B2010 not polled");
            }
        }

        [Fact]
        public void WorkerQueueRunsTasksOneAtATimeInOrder()
        {
            var queue = new WorkerQueue("T");
            var gate = new System.Threading.ManualResetEvent(false);
            var done = new System.Collections.Concurrent.BlockingCollection<object>();
            // The first task holds the queue's single worker on the gate for up to 5 s.
            queue.Add(new HandlerWorkerTask(null, 1, (s, p, n) => { gate.WaitOne(5000); done.Add(p); }));
            queue.Add(new HandlerWorkerTask(null, 2, (s, p, n) => done.Add(p)));
            queue.Add(new HandlerWorkerTask(null, 3, (s, p, n) => done.Add(p)));
            object ran;
            // For 300 ms no task may finish, which shows that tasks 2 and 3 wait behind the
            // blocked first task.
            Assert.False(done.TryTake(out ran, 300), "a task ran while the first was busy");
            gate.Set();
            // After the gate opens, the three parameters must come out as 1, 2, 3.
            Assert.Equal(new object[] { 1, 2, 3 }, Enumerable.Range(0, 3).Select(i => { object p; done.TryTake(out p, 5000); return p; }));
        }

        [Fact]
        public void ValuesEncodeLittleEndianLowWordFirst()
        {
            Assert.Equal(new byte[] { 0xFE, 0xFF }, new I2TagValue(-2).Bytes);
            Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, new U4TagValue(0x12345678).Bytes);
            // -100000 is 0xFFFE7960 in two's complement, so the bytes are 60 79 FE FF.
            Assert.Equal(new byte[] { 0x60, 0x79, 0xFE, 0xFF }, new I4TagValue(-100000, 0).Bytes);
            Assert.Equal(eDataFormat.I4, new I4TagValue(-100000, 0).Format);
            // The second argument is a word count: "AB" in two words is padded with spaces, and
            // each word holds its first character in its high byte.
            Assert.Equal(new byte[] { 0x42, 0x41, 0x20, 0x20 }, new ASCIITagValue("AB", 2).Bytes);
            // With one word, "ABCD" is cut to "AB".
            Assert.Equal(new byte[] { 0x42, 0x41 }, new ASCIITagValue("ABCD", 1).Bytes);
        }

        [Fact]
        public void PlcBytesDecodeByTheTagsFormat()
        {
            WordTag text = new WordTag("T.G.A", "0", DEVICE.D, new ASCIITagValue("", 2));
            // Each word gives its high byte first: 4F 4C reads "LO". In 01 4B, 0x4B gives "K" and
            // the unprintable 0x01 comes out as a space.
            text.UpdateValue(new byte[] { 0x4F, 0x4C, 0x01, 0x4B });
            Assert.Equal("LOK ", text.Values.ASCIIVal);

            WordTag signed = new WordTag("T.G.I", "0", DEVICE.D, new I4TagValue(0, 1));
            // The bytes read as 0xFFFFFB2E, which is -1234. A division of 1 places one decimal
            // digit, so DoubleVal is -123.4.
            signed.UpdateValue(new byte[] { 0x2E, 0xFB, 0xFF, 0xFF });
            Assert.Equal(-1234, signed.Values.IntVal);
            Assert.Equal(-123.4, signed.Values.DoubleVal, 6);

            WordTag unsigned = new WordTag("T.G.U", "10", DEVICE.W, new U2TagValue(0, 2));
            unsigned.UpdateValue(new byte[] { 0xD2, 0x04 });
            // 0x04D2 is 1234, and a division of 2 gives 12.34.
            Assert.Equal(12.34, unsigned.Values.DoubleVal, 6);
            // The address string "10" is read as hex.
            Assert.Equal(0x10, unsigned.AddressDec);
        }

        [Fact]
        public void ABcdValueKeepsEachNibbleAsADigit()
        {
            // Lowest digit first: 0x4267 is 7, 6, 2, 4.
            Assert.Equal("7-6-2-4", new BCDTagValue(0x4267, 1).StringVal);
        }

        [Fact]
        public void WithNoDivisionDoubleValIsTheWholeValue()
        {
            Assert.Equal(-2, new I2TagValue(-2, 0).DoubleVal);
            Assert.Equal(1234, new U2TagValue(1234, 0).DoubleVal);
            Assert.Equal(-100000, new I4TagValue(-100000, 0).DoubleVal);
            Assert.Equal(4000000000, new U4TagValue(4000000000, 0).DoubleVal);
        }

        [Fact]
        public void ABinTagOfThreeWordsTakesAllItsBits()
        {
            WordTag bin = new WordTag("T.G.B", "0", DEVICE.D, new BINTagValue(0, 3));
            // The 48 bits are listed highest first: bit 47, from 0x80 in the last byte, comes
            // first, and bit 0, from 0x01, comes last.
            bin.UpdateValue(new byte[] { 0x01, 0x00, 0x00, 0x00, 0x00, 0x80 });
            Assert.Equal("1" + new string('0', 46) + "1", bin.Values.StringVal);
        }

        [Fact]
        public void BinAndBcdValuesBuiltFromBytesShowTheirBitsAndDigits()
        {
            Assert.Equal("0000000000000101", new TagValue(new byte[] { 0x05, 0x00 }, eDataFormat.BIN).StringVal);
            // The bytes 67 42 read low byte first as 0x4267, and a value built from bytes lists
            // its digits highest first.
            Assert.Equal("4-2-6-7", new TagValue(new byte[] { 0x67, 0x42 }, eDataFormat.BCD).StringVal);
        }

        [Fact]
        public void LogCleanupDeletesOnlyOldFilesOfItsOwnLog()
        {
            string dir = Path.Combine(Path.GetTempPath(), "Melsec.Tests.cleanup");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            // The backup's name is the appender's base file name plus its date pattern. Notes.txt
            // is outside that pattern, and both files are 10 days old, past the 7-day limit.
            string backup = Path.Combine(dir, "App.log_2000-01-01.Log"), other = Path.Combine(dir, "Notes.txt");
            foreach (string file in new[] { backup, other })
            {
                File.WriteAllText(file, "old");
                File.SetLastWriteTime(file, DateTime.Now.AddDays(-10));
            }
            var appender = new SELTEVIA.MelsecQ.Log.RollingFileAppender
            {
                File = Path.Combine(dir, "App.log_"), DatePattern = "yyyy-MM-dd.'Log'", StaticLogFileName = false,
                RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Date, MaxDaysRollBackups = 7,
                Layout = new log4net.Layout.PatternLayout("%m%n"),
            };
            appender.ActivateOptions();
            // Cleanup runs when the appender is activated. Polling allows for it to finish on
            // another thread.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => !File.Exists(backup), 5000), "old backup kept");
            // The wait gives the rest of a cleanup pass time to finish, so a wrong deletion of
            // Notes.txt would show before the check.
            System.Threading.Thread.Sleep(500);
            appender.Close();
            Assert.True(File.Exists(other), "a file not of this log was deleted");
        }
    }
}
