/*
 * Checks the driver's wire behaviour byte by byte against RawPeer, a hand-driven HSMS socket, so
 * the assertions compare exact frames rather than decoded objects. Link pairs one driver with one
 * RawPeer. Select must run before data messages flow, and only the T6 and T7 tests leave selection
 * unfinished. Frames are read as the 10-byte HSMS header followed by the SECS-II body, so Skip(10)
 * gives the body and index 5 gives the SType.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SELTEVIA.Hsms;
using SELTEVIA.Hsms.SECSII;
using Xunit;

namespace Hsms.Tests
{
    /// <summary>
    /// The rules the jobs rest on, checked on the wire against a hand-driven peer: frame header,
    /// item codec, transaction matching, timeouts.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// These are the SType values of the HSMS control messages, which sit in the header's sixth
        /// byte.
        /// </summary>
        const byte SelectReq = 1, SelectRsp = 2, LinktestReq = 5, LinktestRsp = 6;

        /// <summary>
        /// A driver and a raw peer on loopback: an active host driver dialing a raw passive peer,
        /// or a raw active peer connected to a passive equipment driver.
        /// </summary>
        sealed class Link : IDisposable
        {
            readonly TcpListener listener;
            public readonly HsmsDriver Driver = new HsmsDriver();
            public readonly Events Events;
            public RawPeer Peer;

            /// <summary>
            /// For a host link the listener binds port 0 so the operating system picks the port
            /// that the driver is configured to dial; for an equipment link the driver listens on
            /// Rig.FreePort and the peer connects to it.
            /// </summary>
            public Link(bool host, bool catalogue = true, Action<CommParameters> tune = null)
            {
                string dir = Rig.TempDir();
                int port = Rig.FreePort();
                if (host)
                {
                    listener = new TcpListener(IPAddress.Loopback, 0);
                    listener.Start();
                    port = ((IPEndPoint)listener.LocalEndpoint).Port;
                }
                Configuration config = Rig.Config(host, port, dir);
                if (tune != null) tune(config.CommParameters);
                Driver.Initialize(catalogue ? Rig.WriteCatalogue(dir) : null, config);
                // Events is attached before Start, so state changes raised at startup are recorded
                // too.
                Events = new Events(Driver);
                Driver.Start();
                Peer = host ? Accept() : RawPeer.Connect(port);
            }

            public RawPeer Accept()
            {
                return RawPeer.Accept(listener);
            }

            /// <summary>
            /// Host side: answer the driver's Select.req. Equipment side: select the driver.
            /// </summary>
            public void Select()
            {
                RawPeer peer = Peer;
                // Only the host side has a listener, so its presence tells which role the driver
                // plays.
                if (listener != null)
                {
                    byte[] req = peer.Read();
                    // The driver's Select.req must be a bare header with session id 0xFFFF; the
                    // answer echoes its system bytes with select status 0 in byte 3.
                    Assert.Equal(RawPeer.Header(0xFFFF, 0, 0, SelectReq, RawPeer.SystemBytes(req)), req);
                    peer.Send(RawPeer.Header(0xFFFF, 0, 0, SelectRsp, RawPeer.SystemBytes(req)));
                }
                else
                {
                    peer.Send(RawPeer.Header(0xFFFF, 0, 0, SelectReq, 77));
                    // The driver must answer with a Select.rsp that echoes system bytes 77 with
                    // status 0.
                    Assert.Equal(RawPeer.Header(0xFFFF, 0, 0, SelectRsp, 77), peer.Read());
                }
                // The driver's own state is polled because it can lag behind the response on the
                // wire.
                Assert.True(Rig.WaitFor(() => Driver.IsSelected));
            }

            public void Dispose()
            {
                Driver.Terminate();
                Peer.Dispose();
                if (listener != null) listener.Stop();
            }
        }

        [Fact]
        public void FrameHeader_DataMessage_AndReplyMatchedBySystemBytesOnly()
        {
            using (var link = new Link(host: true))
            {
                link.Select();
                var s1f1 = link.Driver.MakeSecsMessage("AreYouThere");
                s1f1.MessageTag = 5;
                link.Driver.Send(s1f1);
                byte[] frame = link.Peer.Read();
                uint sb = RawPeer.SystemBytes(frame);
                // S1F1 W goes out as a bare 10-byte frame: device id 1, 0x81 for the W-bit plus
                // stream 1, function 1, SType 0 for data, and no body.
                Assert.Equal(RawPeer.Header(1, 0x81, 1, 0, sb), frame);

                // This is a hand-coded S1F2 body: 0x01 0x02 is a list of two, and each 0x41 0x06
                // is an ASCII item of six bytes.
                byte[] body = new byte[] { 0x01, 0x02, 0x41, 0x06 }.Concat(Encoding.ASCII.GetBytes("SIM   "))
                    .Concat(new byte[] { 0x41, 0x06 }).Concat(Encoding.ASCII.GetBytes("v{1}  ")).ToArray();
                // The first reply has wrong system bytes, matches no open transaction and must not
                // be delivered, so only the second one counts.
                link.Peer.Send(RawPeer.Header(1, 0x01, 2, 0, sb + 100), body);
                link.Peer.Send(RawPeer.Header(1, 0x01, 2, 0, sb), body);

                var reply = link.Events.WaitReceived(1, 2);
                Assert.NotNull(reply);
                Assert.Equal(5, reply.MessageTag);
                Assert.Equal("OnLineData", reply.Name);
                Assert.Equal("MDLN", reply.Items[0][0].Name);
                // The pause lets a wrongly delivered extra message show up before the count is
                // checked.
                Thread.Sleep(200);
                Assert.Single(link.Events.Received);
            }
        }

        [Fact]
        public void ItemCodec_LengthBytesFollowTheLength_AndDecodeBack()
        {
            using (var link = new Link(host: true, catalogue: false))
            {
                link.Select();
                string text = new string('x', 300);
                // The sizes need different numbers of length bytes: 70000 bytes needs three, 300
                // needs two and one I2 needs one.
                byte[] blob = Enumerable.Range(0, 70000).Select(i => (byte)i).ToArray();
                var message = new SecsMessage { Stream = 7, Function = 3, WaitBit = true };
                var list = message.Items.Add(new SecsItem("", ItemFormatCode.L, 3));
                list.Add(new SecsItem("TEXT", ItemFormatCode.A, 300, text));
                list.Add(new SecsItem("BLOB", ItemFormatCode.B, blob.Length, blob));
                list.Add(new SecsItem("N", ItemFormatCode.I2, 1, new short[] { -2 }));
                link.Driver.Send(message);

                byte[] frame = link.Peer.Read();
                byte[] sent = frame.Skip(10).ToArray();
                // A format byte is the format code plus the number of length bytes: 0x01 0x03 is a
                // list of three, and 0x42 is ASCII with two length bytes, 0x012C = 300.
                Assert.Equal(new byte[] { 0x01, 0x03, 0x42, 0x01, 0x2C }, sent.Take(5).ToArray());
                // 0x23 is binary with three length bytes: 0x011170 = 70000.
                Assert.Equal(new byte[] { 0x23, 0x01, 0x11, 0x70 }, sent.Skip(5 + 300).Take(4).ToArray());
                // 0x69 is I2 with a one-byte length of 2, then -2 as 0xFFFE in big-endian order,
                // ending the body.
                Assert.Equal(new byte[] { 0x69, 0x02, 0xFF, 0xFE }, sent.Skip(5 + 300 + 4 + 70000).ToArray());

                // The same body comes back as the reply and decodes to the same tree.
                link.Peer.Send(RawPeer.Header(1, 7, 4, 0, RawPeer.SystemBytes(frame)), sent);
                var reply = link.Events.WaitReceived(7, 4);
                Assert.NotNull(reply);
                Assert.Equal(text, (string)reply.Items[0][0].Value);
                Assert.Equal(blob, (byte[])reply.Items[0][1].Value);
                Assert.Equal((short)-2, (short)reply.Items[0][2].Value);
            }
        }

        [Fact]
        public void ItemCodec_CatalogueTextSetShorter_IsSentAtItsOwnLength()
        {
            using (var link = new Link(host: true))
            {
                link.Select();
                var terminal = link.Driver.MakeSecsMessage("Terminal");
                // Terminal's text declares 40 in the catalogue, yet "hi" goes out as 0x41 0x02 and
                // two bytes.
                terminal.Items[0].Value = "hi";
                link.Driver.Send(terminal);
                Assert.Equal(new byte[] { 0x41, 0x02, 0x68, 0x69 }, link.Peer.Read().Skip(10).ToArray());
            }
        }

        [Fact]
        public void ItemCodec_CatalogueTextWithMultibyteCharacters_IsSentWhole()
        {
            using (var link = new Link(host: true))
            {
                link.Select();
                string file = Path.Combine(Rig.TempDir(), "utf8.xml");
                // Swaps the Terminal text for UTF-8 "héllo": é takes two bytes (0xC3 0xA9), so the
                // length byte is 6 for five characters.
                File.WriteAllText(file, Rig.Catalogue.Replace("FixedCount=\"false\">hello<", "FixedCount=\"false\" CharacterEncoding=\"UTF_8\">héllo<"));
                // The catalogue message is sent as loaded, without going through MakeSecsMessage.
                link.Driver.Send(SecsMessageDefinition.Load(file).MessageCollection["Terminal"]);
                Assert.Equal(new byte[] { 0x41, 0x06, 0x68, 0xC3, 0xA9, 0x6C, 0x6C, 0x6F }, link.Peer.Read().Skip(10).ToArray());
            }
        }

        [Fact]
        public void ReceivedVariableList_LongerThanItsTemplate_TakesTheTemplateNames()
        {
            using (var link = new Link(host: true))
            {
                link.Select();
                string file = Path.Combine(Rig.TempDir(), "variable.xml");
                // The template list declares 10 with FixedCount false and holds a single CEID
                // element as its pattern.
                File.WriteAllText(file, "<MessageDefinition Project=\"T\"><Message Name=\"EventList\" Stream=\"6\" Function=\"13\">"
                    + "<Item Name=\"CEIDS\" Format=\"L\" Count=\"10\" FixedCount=\"false\"><Item Name=\"CEID\" Format=\"U4\" Count=\"1\">0</Item></Item>"
                    + "</Message></MessageDefinition>");
                link.Driver.SecsMessageCollection.Add(SecsMessageDefinition.Load(file).MessageCollection["EventList"]);

                // S6F13 goes out without the W-bit and with system bytes 30: a list of three, each
                // 0xB1 0x04 being a four-byte U4 carrying 1, 2 and 3.
                link.Peer.Send(RawPeer.Header(1, 6, 13, 0, 30), 0x01, 0x03, 0xB1, 0x04, 0, 0, 0, 1, 0xB1, 0x04, 0, 0, 0, 2, 0xB1, 0x04, 0, 0, 0, 3);
                var received = link.Events.WaitReceived(6, 13);
                Assert.NotNull(received);
                Assert.Equal("EventList", received.Name);
                Assert.Equal("CEIDS", received.Items[0].Name);
                // Every received element takes the name of the template's single element.
                Assert.Equal(new[] { "CEID", "CEID", "CEID" }, received.Items[0].Items.Select(i => i.Name).ToArray());
            }
        }

        [Fact]
        public void Equipment_AnswersControlMessages_AndErrorsWithS9CarryingTheHeader()
        {
            using (var link = new Link(host: false))
            {
                link.Select();
                // The link test response must echo system bytes 9.
                link.Peer.Send(RawPeer.Header(0xFFFF, 0, 0, LinktestReq, 9));
                Assert.Equal(RawPeer.Header(0xFFFF, 0, 0, LinktestRsp, 9), link.Peer.Read());

                // All five primaries set the W-bit, and each must draw an S9 whose function names
                // the fault: 1, 3, 5, 7 and 7.
                var cases = new[]
                {
                    // header, body, expected S9 function
                    Tuple.Create(RawPeer.Header(2, 0x81, 1, 0, 20), new byte[0], 1),          // unknown device id
                    Tuple.Create(RawPeer.Header(1, 0x85, 1, 0, 21), new byte[0], 3),          // unknown stream
                    Tuple.Create(RawPeer.Header(1, 0x81, 7, 0, 22), new byte[0], 5),          // unknown function
                    Tuple.Create(RawPeer.Header(1, 0x86, 11, 0, 23), new byte[] { 0x01, 0x02, 0xB1, 0x04, 0, 0, 0, 1, 0x41, 0x01, 0x41 }, 7), // CEID as A
                    Tuple.Create(RawPeer.Header(1, 0x81, 1, 0, 24), new byte[] { 0x41, 0x05, 0x41 }, 7), // item longer than the frame
                };
                foreach (var c in cases)
                {
                    link.Peer.Send(c.Item1, c.Item2);
                    byte[] s9 = link.Peer.Read();
                    // The S9 starts with device id 1, even for the frame sent to device 2, then
                    // stream 9 without the W-bit, the expected function, and PType and SType 0.
                    Assert.Equal(new byte[] { 0, 1, 9, (byte)c.Item3, 0, 0 }, s9.Take(6).ToArray());
                    // The body is one binary item of ten bytes (0x21 0x0A) that copies the
                    // offending header whole.
                    Assert.Equal(new byte[] { 0x21, 0x0A }.Concat(c.Item1).ToArray(), s9.Skip(10).ToArray());
                }
                // None of the faulty messages reaches the application as Received.
                Assert.Empty(link.Events.Received);
            }
        }

        [Fact]
        public void T8_PeerStoppingInsideAMessage_ClosesTheLink()
        {
            using (var link = new Link(host: true, tune: p => p.T8 = 500))
            {
                link.Select();
                // Announces a 10-byte message, sends 4 bytes of its header and then nothing.
                link.Peer.SendRaw(0, 0, 0, 10, 0xFF, 0xFF, 0, 0);
                // The 3000 ms floor applies; the peer's own read gives up after 5000 ms.
                Assert.Null(link.Peer.Read());
                // The closed link shows up as a NOT_CONNECTED state.
                Assert.True(Rig.WaitFor(() => link.Events.States.Contains(HsmsConnectionState.NOT_CONNECTED)));
            }
        }

        [Fact]
        public void T3_LateReplyIsDropped()
        {
            using (var link = new Link(host: true))
            {
                link.Select();
                // The peer reads the primary but does not answer until T3 has expired.
                link.Driver.Send(link.Driver.MakeSecsMessage("Establish"));
                byte[] frame = link.Peer.Read();
                Assert.True(Rig.WaitFor(() => link.Events.ReplyTimeouts.Any()));
                // The late S1F14 carries the right system bytes and no W-bit.
                link.Peer.Send(RawPeer.Header(1, 1, 14, 0, RawPeer.SystemBytes(frame)));
                Thread.Sleep(300);
                // The late reply is not delivered and does not drop the link; the driver stays
                // selected.
                Assert.Empty(link.Events.Received);
                Assert.True(link.Driver.IsSelected);
            }
        }

        [Fact]
        public void T6_UnansweredSelect_ResetsAndT5DialsAgain()
        {
            using (var link = new Link(host: true, catalogue: false))
            {
                // The driver dials and sends Select.req, with SType at byte 5, and the peer leaves
                // it unanswered.
                Assert.Equal(SelectReq, link.Peer.Read()[5]);
                Assert.True(Rig.WaitFor(() => link.Events.Timeouts.Contains(TimerType.T6)));
                // After T6 the driver closes the connection, so the peer's read returns null.
                Assert.Null(link.Peer.Read());
                link.Peer.Dispose();
                // The next connection comes from the driver dialing again, and accepting it and
                // selecting must now succeed.
                link.Peer = link.Accept();
                link.Select();
            }
        }

        [Fact]
        public void T7_ConnectionWithoutSelectIsClosed()
        {
            using (var link = new Link(host: false))
            {
                // The raw peer connects but never sends Select.req, so the equipment's T7 fires.
                Assert.True(Rig.WaitFor(() => link.Events.Timeouts.Contains(TimerType.T7)));
                Assert.Null(link.Peer.Read());
                // The peer sees the close as a null read, and the driver reports itself
                // disconnected.
                Assert.True(Rig.WaitFor(() => !link.Driver.IsConnected));
            }
        }
    }
}
