/*
 * Exercises the driver end to end with a connected Pair of drivers, Pair.Host and Pair.Equipment.
 * A few checks need no connection at all. Each connected test calls Send or MakeSecsMessage on one
 * side, then waits on the events the other side recorded: received messages, errors, reply
 * timeouts and states. The waits go through Rig.WaitFor or WaitReceived because delivery happens
 * on the drivers' own threads. Names and default values such as MDLN, CEID and the Terminal text
 * come from the catalogue that Rig.WriteCatalogue writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using SELTEVIA.Hsms;
using SELTEVIA.Hsms.SECSII;
using SELTEVIA.Hsms.Utils;
using Xunit;

namespace Hsms.Tests
{
    /// <summary>
    /// One test per job of the driver, through two HsmsDriver instances on loopback.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Job1_CatalogueAndConfigurationLoad_CatalogueSaves()
        {
            // Rig.TempDir gives the test a folder for the catalogue, the saved copy and the
            // configuration file.
            string dir = Rig.TempDir();
            var definition = SecsMessageDefinition.Load(Rig.WriteCatalogue(dir));
            // Items[0] is the message's top item, and its children are looked up by name; MDLN
            // declares a count of 6 and holds a six-character value.
            var mdln = definition.MessageCollection["OnLineData"].Items[0]["MDLN"];
            Assert.Equal(6, mdln.Count);
            Assert.Equal("SIM   ", (string)mdln.Value);
            // Count and Value are separate here: Terminal's text declares 40 while its value stays
            // the five-character "hello".
            var text = definition.MessageCollection["Terminal"].Items[0];
            Assert.Equal(40, text.Count);
            Assert.Equal("hello", (string)text.Value);
            // The collection can also be looked up by stream and function; S6F11 must yield
            // exactly one message.
            Assert.Equal("EventReport", definition.MessageCollection[6, 11].Single().Name);

            // Built in code to check that Save writes items added at run time: a list of two
            // holding RCMD and a nested one-element list with a U2 PPID.
            var command = new SecsMessage { Name = "Command", Stream = 2, Function = 41, WaitBit = true };
            var body = command.Items.Add(new SecsItem("", ItemFormatCode.L, 2));
            body.Add("RCMD", ItemFormatCode.A, 5, "START");
            // Add returns the item it added, which lets the nested PARAMS list be filled in the
            // same expression.
            body.Add(new SecsItem("PARAMS", ItemFormatCode.L, 1)).Add("PPID", ItemFormatCode.U2, 1, new ushort[] { 7 });
            definition.MessageCollection.Add(command);
            string saved = Path.Combine(dir, "saved.xml");
            SecsMessageDefinition.Save(definition, saved);
            var reloaded = SecsMessageDefinition.Load(saved).MessageCollection;
            // The reloaded count includes the hand-built Command; comparing SML text checks the
            // names, formats, counts and values of the whole tree in one assertion.
            Assert.Equal(7, reloaded.Count);
            Assert.Equal(command.SML, reloaded["Command"].SML);
            Assert.Equal(definition.MessageCollection["OnLineData"].SML, reloaded["OnLineData"].SML);

            string config = Path.Combine(dir, "config.xml");
            // Writes a configuration holding only some settings, so the assertions below can tell
            // values read from the file apart from defaults.
            File.WriteAllText(config, "<Configuration><CommParameters><ConnectMode>Active</ConnectMode><PortNo>15000</PortNo><T3>1200</T3></CommParameters>"
                + "<Secs2LogParameters><Path>L2</Path><BackupDays>3</BackupDays></Secs2LogParameters></Configuration>");
            var c = Configuration.Load(config);
            Assert.Equal(ConnectMode.Active, c.CommParameters.ConnectMode);
            Assert.Equal(15000, c.CommParameters.PortNo);
            Assert.Equal(1200, c.CommParameters.T3);
            // T5 and the HSMS log path are absent from the file, so 10000 and "Log" are the
            // defaults that Configuration.Load leaves in place.
            Assert.Equal(10000, c.CommParameters.T5);
            Assert.Equal("L2", c.Secs2LogParameters.Path);
            Assert.Equal(3, c.Secs2LogParameters.BackupDays);
            Assert.Equal("Log", c.HsmsLogParameters.Path);
        }

        [Fact]
        public void Job2_ConnectSelectLinktest_StopSendsSeparate()
        {
            // The counter is incremented on the logger's thread, hence Interlocked; the test
            // thread only reads it through WaitFor.
            int linktests = 0;
            // A 150 ms link test interval makes two link test exchanges come quickly.
            using (var pair = new Pair(tune: p => p.LinkTestInterval = 150))
            {
                // Only a logged LinktestRsp counts, so a link test that was sent but never
                // answered does not count.
                pair.Host.Logger.Log += (s, e) => { if (e.Text.Contains("(LinktestRsp)")) Interlocked.Increment(ref linktests); };
                Assert.True(Rig.WaitFor(() => linktests >= 2), "link test answered");
                // By now the equipment must have reported exactly two states: connected first,
                // then selected.
                Assert.Equal(new[] { HsmsConnectionState.CONNECTED_NOT_SELECTED, HsmsConnectionState.CONNECTED_SELECTED }, pair.EquipmentEvents.States.ToArray());
                Assert.True(pair.Host.IsConnected);

                // After the host stops, the equipment's list grows to four states: it falls back
                // to connected-not-selected before reaching not-connected.
                pair.Host.Stop();
                Assert.True(Rig.WaitFor(() => pair.EquipmentEvents.States.Count == 4));
                Assert.Equal(new[] { HsmsConnectionState.CONNECTED_NOT_SELECTED, HsmsConnectionState.NOT_CONNECTED },
                    pair.EquipmentEvents.States.Skip(2).ToArray());
                Assert.False(pair.Host.IsSelected);
            }
        }

        [Fact]
        public void Job3_ReplyMatchedBySystemBytes_CarriesPrimaryTag()
        {
            using (var pair = new Pair())
            {
                pair.Host.Received += (s, e) =>
                {
                    // Only S6F11 is answered; other functions reach the host without a reply from
                    // this handler.
                    if (e.ReceivedMessage.Function != 11) return;
                    // The reply is built from the received event, its catalogue body is cleared,
                    // and a single ACKC6 byte of 3 is added, so the check on 3 proves this
                    // handler's body arrived.
                    var ack = pair.Host.MakeSecsMessage("EventAck", e);
                    ack.Clear();
                    ack.Items.Add(new SecsItem("ACKC6", ItemFormatCode.B, 1, new byte[] { 3 }));
                    pair.Host.Send(ack);
                };
                var report = pair.Equipment.MakeSecsMessage("EventReport");
                report.Items[0]["CEID"].Value = new uint[] { 42 };
                // The tag stays on the sending side, so the reply can only carry it if the driver
                // finds the open transaction by its system bytes.
                report.MessageTag = "tag-42";
                pair.Equipment.Send(report);

                var reply = pair.EquipmentEvents.WaitReceived(6, 12);
                Assert.NotNull(reply);
                Assert.Equal("tag-42", reply.MessageTag);
                // GetCurrentSystemByte gives the equipment's last used system bytes, here those of
                // the report, which the reply must echo.
                Assert.Equal(pair.Equipment.GetCurrentSystemByte(), reply.SystemBytes);
                Assert.Equal("EventAck", reply.Name);
                Assert.Equal((byte)3, (byte)reply.Items[0].Value);
                // The host also recorded the primary itself, with the CEID of 42 set before
                // sending.
                Assert.Equal(42u, (uint)pair.HostEvents.WaitReceived(6, 11).Items[0]["CEID"].Value);
            }
        }

        [Fact]
        public void Job4_AutoReplyFromCatalogue_UnregisteredGetsS9F3OrErrorReceived()
        {
            using (var pair = new Pair())
            {
                // No Received handler is attached on the equipment in this test, so the S1F2 comes
                // from the catalogue's auto-reply.
                pair.Host.Send(pair.Host.MakeSecsMessage("AreYouThere"));
                var reply = pair.HostEvents.WaitReceived(1, 2);
                Assert.NotNull(reply);
                Assert.Equal("SIM   ", (string)reply.Items[0]["MDLN"].Value);
                // SOFTREV's braces are sent as literal text and are not filled in as a format
                // placeholder.
                Assert.Equal("v{1}  ", (string)reply.Items[0]["SOFTREV"].Value);

                // Equipment side: S9F3 carrying the offending header; the host raises ErrorReceived.
                pair.Host.Send(new SecsMessage { Stream = 99, Function = 1, WaitBit = true, MessageTag = "x" });
                // The variable is assigned inside the predicate, so the matching error is captured
                // on the same poll that finds it.
                SecsMessage s9f3 = null;
                Assert.True(Rig.WaitFor(() => (s9f3 = pair.HostEvents.Errors.FirstOrDefault(m => m.Stream == 9)) != null));
                Assert.Equal(3, s9f3.Function);
                Assert.Equal("x", s9f3.MessageTag);
                byte[] header = s9f3.Items[0].Value;
                // The first four header bytes are device id 1 in two bytes, then 0x80 | 99 for the
                // W-bit plus stream 99, then function 1: the S99F1 W the host sent.
                Assert.Equal(new byte[] { 0, 1, 0x80 | 99, 1 }, header.Take(4).ToArray());

                // Host side: no error reply, only ErrorReceived.
                pair.Equipment.Send(new SecsMessage { Stream = 1, Function = 99 });
                SecsMessage unknown = null;
                Assert.True(Rig.WaitFor(() => (unknown = pair.HostEvents.Errors.FirstOrDefault(m => m.Stream == 1)) != null));
                Assert.Equal("UnknownFunction", unknown.ErrorDescription);
                // The pause gives a stray S9 time to reach the equipment before the test asserts
                // that none came.
                Thread.Sleep(100);
                Assert.DoesNotContain(pair.EquipmentEvents.Received, m => m.Stream == 9);
            }
        }

        [Fact]
        public void Job5_UnansweredPrimary_ReplyTimeoutAndS9F9FromEquipment()
        {
            using (var pair = new Pair())
            {
                // Nothing answers Establish in this setup, so the host's T3 expires; the primary
                // appears in ReplyTimeouts and T3 appears in Timeouts.
                pair.Host.Send(pair.Host.MakeSecsMessage("Establish"));
                Assert.True(Rig.WaitFor(() => pair.HostEvents.ReplyTimeouts.Any()), "host T3");
                Assert.Equal("Establish", pair.HostEvents.ReplyTimeouts.Single().Name);
                Assert.Contains(TimerType.T3, pair.HostEvents.Timeouts);

                // Going the other way, nothing on the host answers S6F11 either, so the equipment
                // times out and also sends S9F9 to the host.
                pair.Equipment.Send(pair.Equipment.MakeSecsMessage("EventReport"));
                Assert.True(Rig.WaitFor(() => pair.EquipmentEvents.ReplyTimeouts.Any()), "equipment T3");
                SecsMessage s9f9 = null;
                Assert.True(Rig.WaitFor(() => (s9f9 = pair.HostEvents.Errors.FirstOrDefault(m => m.Stream == 9)) != null), "S9F9");
                Assert.Equal(9, s9f9.Function);
                byte[] header = s9f9.Items[0].Value;
                // Bytes 2 and 3 of the header carried in S9F9 are 0x86 and 11, the S6F11 W whose
                // transaction timed out.
                Assert.Equal(new byte[] { 0x80 | 6, 11 }, header.Skip(2).Take(2).ToArray());
            }
        }

        [Fact]
        public void Job6_ItemTreeOfEveryFormat_EncodesAndDecodes_SimpleSecsMessageReadsIt()
        {
            // Without a catalogue the message is read purely by format and position.
            using (var pair = new Pair(catalogue: false))
            {
                var sent = new SimpleSecsMessage(6, 1, false, 1);
                // The outer list declares 14 children: the 13 formatted items below plus the empty
                // list at the end.
                sent.AddList(14);
                sent.AddBinary(new byte[] { 0, 255 });
                sent.AddBoolean(new[] { true, false });
                sent.AddAscii("LOT-01");
                // Each array holds the type's extreme values, such as -128 for I1 and
                // ulong.MaxValue for U8, to check that sign and width survive encoding.
                sent.AddI1(new sbyte[] { -128, 127 });
                sent.AddI2(new short[] { -32768, 12 });
                sent.AddI4(new[] { int.MinValue, 5 });
                sent.AddI8(new[] { long.MinValue, 6 });
                sent.AddU1(new byte[] { 200 });
                sent.AddU2(new ushort[] { 65535 });
                sent.AddU4(new[] { uint.MaxValue });
                sent.AddU8(new[] { ulong.MaxValue });
                sent.AddF4(new[] { 1.5f, -2.25f });
                sent.AddF8(new[] { Math.PI });
                sent.AddList(0);
                pair.Equipment.Send(sent);

                // The Get calls run in the same order as the Add calls, starting with the outer
                // list's count.
                SimpleSecsMessage read = pair.HostEvents.WaitReceived(6, 1);
                Assert.Equal(14, read.GetList());
                Assert.Equal(new byte[] { 0, 255 }, read.GetBinaryArray());
                Assert.Equal(new[] { true, false }, read.GetBooleanArray());
                Assert.Equal("LOT-01", read.GetAscii());
                Assert.Equal(new sbyte[] { -128, 127 }, read.GetI1Array());
                Assert.Equal(new short[] { -32768, 12 }, read.GetI2Array());
                Assert.Equal(new[] { int.MinValue, 5 }, read.GetI4Array());
                Assert.Equal(new[] { long.MinValue, 6 }, read.GetI8Array());
                Assert.Equal(new byte[] { 200 }, read.GetU1Array());
                Assert.Equal(new ushort[] { 65535 }, read.GetU2Array());
                Assert.Equal(new[] { uint.MaxValue }, read.GetU4Array());
                Assert.Equal(new[] { ulong.MaxValue }, read.GetU8Array());
                Assert.Equal(new[] { 1.5f, -2.25f }, read.GetF4Array());
                Assert.Equal(new[] { Math.PI }, read.GetF8Array());
                // The empty list decodes with a count of 0.
                Assert.Equal(0, read.GetList());
            }
        }

        [Fact]
        public void Job7_RollingLogsWritten_LogParseUtilReadsThemBack()
        {
            string dir;
            using (var pair = new Pair())
            {
                // The folder is kept past disposal because the log files are read after the pair
                // is closed.
                dir = pair.Dir;
                // The host acknowledges S6F11, so the log holds a complete second transaction.
                pair.Host.Received += (s, e) => { if (e.ReceivedMessage.Function == 11) pair.Host.Send(pair.Host.MakeSecsMessage("EventAck", e)); };
                pair.Host.Send(pair.Host.MakeSecsMessage("AreYouThere"));
                Assert.NotNull(pair.HostEvents.WaitReceived(1, 2));
                pair.Equipment.Send(pair.Equipment.MakeSecsMessage("EventReport"));
                Assert.NotNull(pair.EquipmentEvents.WaitReceived(6, 12));
                // The pauses before and after disposal leave time for the log lines to be written
                // before the files are listed.
                Thread.Sleep(200);
            }
            Thread.Sleep(200);

            // The file name must end in a date and an hour as in the pattern below, and exactly
            // one Secs2 log and one Hsms log must exist.
            string log = Directory.GetFiles(Path.Combine(dir, "host"), "Secs2.log_*").Single();
            Assert.Matches(@"Secs2\.log_\d{4}-\d\d-\d\d_\d\d\.Log$", log);
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "host"), "Hsms.log_*"));

            var logged = LogParseUtil.ReadSecsLogFile(log);
            // ToString gives stream, function and W for a primary waiting for a reply; each reply
            // is logged directly after its primary.
            Assert.Equal(new[] { "S1F1 W", "S1F2", "S6F11 W", "S6F12" }, logged.Select(m => m.ToString()).ToArray());
            // A reply is logged with its primary's system bytes, which is what pairs the two.
            Assert.Equal(logged[0].SystemBytes, logged[1].SystemBytes);
            Assert.Equal(logged[2].SystemBytes, logged[3].SystemBytes);

            // MakeMessage returns groups; flattening them and dropping messages without items
            // removes the bodiless S1F1 and leaves the three that carried data.
            var rebuilt = LogParseUtil.MakeMessage(0, logged).SelectMany(g => g).Where(m => m.Items.Count > 0).ToList();
            Assert.Equal(new[] { "S1F2", "S6F11", "S6F12" }, rebuilt.Select(m => m.Name).ToArray());
            // Line endings are normalized so the comparison does not depend on the platform;
            // nesting is shown by tabs.
            Assert.Equal("<L [2], >\n\t<A [6], MDLN, 'SIM   '>\n\t<A [6], SOFTREV, 'v{1}  '>",
                rebuilt[0].SML.Replace("\r\n", "\n"));
            // The S6F11 went out with its catalogue values unchanged, so both U4 values read back
            // as 0.
            Assert.Equal("<L [2], >\n\t<U4 [1], DATAID, '0'>\n\t<U4 [1], CEID, '0'>", rebuilt[1].SML.Replace("\r\n", "\n"));
        }

        [Fact]
        public void Job7_LoggedI1I2AndU1ArraysAndText_ReadBackWithTheirValues()
        {
            // MakeSecsItem parses SML lines, where leading tabs give the nesting and quoted values
            // are space-separated, and returns the top list, whose children are then found by
            // name.
            var body = LogParseUtil.MakeSecsItem(new[] { "<L [4], >", "\t<I1 [2], OFFSET, '-5 3'>", "\t<U1 [2], LEVEL, '200 3'>", "\t<I2 [2], TEMP, '-300 7'>", "\t<A [8], CLOCK, '12:30:45'>" }.ToList());
            Assert.Equal(new sbyte[] { -5, 3 }, (sbyte[])body["OFFSET"].Value);
            Assert.Equal(new byte[] { 200, 3 }, (byte[])body["LEVEL"].Value);
            Assert.Equal(new short[] { -300, 7 }, (short[])body["TEMP"].Value);
            // The ASCII item keeps its declared count of 8 along with the text, colons included.
            Assert.Equal(("12:30:45", 8), ((string)body["CLOCK"].Value, body["CLOCK"].Count));
        }

        [Fact]
        public void Job7_LoggedMessageWithoutBody_FollowedByADriverLine_IsReadBack()
        {
            // Two bodiless SEND lines have a WARN line between them, and the WARN line must not be
            // taken for a message or a body.
            string text = "[2026-12-17 16:16:17.057] INFO  [2026-12-17 16:16:17.057] SEND  S1F13 W S1F13 SystemBytes[5]\n"
                + "[2026-12-17 16:16:18.610] INFO  [2026-12-17 16:16:18.610] WARN  Reply timeout. (1500)msec. Message(S1F13 W S1F13), SystemBytes(5)\n"
                + "[2026-12-17 16:16:18.657] INFO  [2026-12-17 16:16:18.657] SEND  S1F1 W S1F1 SystemBytes[6]\n";
            string file = Path.Combine(Rig.TempDir(), "Secs2.log");
            File.WriteAllText(file, text);
            var expected = new[] { "S1F13 W", "S1F1 W" };
            // Reading from the file and reading from the text must give the same two messages.
            Assert.Equal(expected, LogParseUtil.ReadSecsLogFile(file).Select(m => m.ToString()).ToArray());
            Assert.Equal(expected, LogParseUtil.ReadSecsLogByText(text).Select(m => m.ToString()).ToArray());
        }

        [Fact]
        public void Job1_DuplicatedItem_GetsANameItsSiblingsDoNotUse()
        {
            // Each Duplicate appends a copy named with the next number, so sibling names stay
            // unique.
            var list = new SecsItem("RPT", ItemFormatCode.L, 3);
            list.Add("VID", ItemFormatCode.U4, 1, new uint[] { 1 });
            list.Duplicate();
            list.Duplicate();
            Assert.Equal(new[] { "VID", "VID 1", "VID 2" }, list.Items.Select(i => i.Name).ToArray());
        }
    }
}
