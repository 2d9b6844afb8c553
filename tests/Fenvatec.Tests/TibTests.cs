/*
 * Runs TibRendezvous instances against one daemon on a free loopback port and checks
 * request/reply, events, timeouts with source codes S10001 and S10002, and the certified and
 * distributed transports. Each bus test starts its buses in order and stops them in finally, so a
 * failed assert never leaves one running. The parser tests fill FUNCTION and MACRO values and
 * simulator reply files. The XmlData tests check that text and escaped characters survive the bus
 * message form and that node edits keep sibling order.
 */
using System;
using System.Collections.Generic;
using FENVATEC.TIB;
using Xunit;

namespace Fenvatec.Tests
{
    public class TibTests
    {
        /// <summary>
        /// The header's ReplySubjectName FEN.EQ.RPY is what a simulator reply later takes as its
        /// SendSubjectName.
        /// </summary>
        private static string Request(string name, string id, string extra = "") =>
            $"<Message><Header><MessageName>{name}</MessageName><TransactionID>{id}</TransactionID>" +
            $"<SendSubjectName>FEN.EQ.REQ</SendSubjectName><ReplySubjectName>FEN.EQ.RPY</ReplySubjectName></Header><Body>{extra}</Body></Message>";

        /// <summary>
        /// Builds a bus with one ServerInfo on the given daemon and one listener per subject, using
        /// the subject as the listener name too.
        /// </summary>
        private static TibRendezvous Bus(string daemon, params string[] subjects)
        {
            TibRendezvous bus = new TibRendezvous();
            bus.ServerInfos.Add(new ServerInfo("local", "7500", daemon, "", ""));
            foreach (string s in subjects) bus.Listeners.Add(new ListenerData { Name = s, Subject = s });
            return bus;
        }

        [Fact]
        public void Job5_RequestReply_Send_Timeout_Events()
        {
            // A fresh port per test gives each test its own daemon address.
            string daemon = "tcp:127.0.0.1:" + Helpers.FreePort();
            MessageParser simulator = new MessageParser { PathMessageReply = Helpers.TempDir() };
            TibRendezvous responder = new TibRendezvous(new ServerInfo("local", "7500", daemon, "", ""));
            // The wildcard FEN.EQ.* matches both FEN.EQ.REQ and FEN.EQ.EVT, so this one listener
            // hears the request and the event.
            responder.Listeners.Add(new ListenerData { Name = "REQ", Subject = "FEN.EQ.*" });
            List<string> heard = new List<string>();
            responder.OnReceived += (sender, msg) =>
            {
                lock (heard) heard.Add(msg.XmlData.MessageName);
                // Only messages flagged as requests are answered, using replies the simulator
                // builds and sends back on the same bus.
                if (msg.SendRequestFlag)
                    foreach (XmlMessage reply in simulator.CreateSendReplyMessages(msg)) responder.SendMessage(reply);
            };
            TibRendezvousEventArgs advisory = null;
            // The advisory is captured so the test can check its class after the timeout case.
            responder.OnEvent += (sender, args) => advisory = args;
            responder.Start();

            TibRendezvous requester = Bus(daemon);
            // Sets how long a sent request waits for its reply. The NOBODY.HERE request below
            // relies on it to time out.
            requester.SendReplyTime = 2;
            List<Exception> timeouts = new List<Exception>();
            requester.OnTimeout += (s, m, ex) => { lock (timeouts) timeouts.Add(ex); };
            requester.Start();
            try
            {
                XmlMessage answer = null;
                XmlMessage request = new XmlMessage(Request("AreYouThereRequest", "T-1")) { SendSubject = "FEN.EQ.REQ" };
                // The callback receives the reply, whose TransactionID must match T-1.
                requester.SendMessage(request, (s, reply) => answer = reply);
                Assert.True(Helpers.Wait(() => answer != null));
                Assert.Equal("AreYouThereRequestReply", answer.XmlData.MessageName);
                Assert.Equal("T-1", answer.XmlData.TransactionID);

                // Sent without a callback, so it travels as a plain event that the responder hears
                // through its wildcard.
                requester.SendMessage(new XmlMessage(Request("LotEvent", "T-2")) { SendSubject = "FEN.EQ.EVT" });
                Assert.True(Helpers.Wait(() => { lock (heard) return heard.Contains("LotEvent"); }));

                // No listener matches NOBODY.HERE, so the requester's own reply timer runs out and
                // raises source S10002.
                requester.SendMessage(new XmlMessage(Request("LotRequest", "T-3")) { SendSubject = "NOBODY.HERE" });
                Assert.True(Helpers.Wait(() => { lock (timeouts) return timeouts.Count > 0; }));
                lock (timeouts) Assert.Equal("S10002", timeouts[0].Source);
                Assert.True(Helpers.Wait(() => advisory != null));
                Assert.Equal("INFO", advisory.Class);
            }
            finally
            {
                requester.Stop();
                responder.Stop();
            }
        }

        [Fact]
        public void UnansweredIncomingRequest_RaisesS10001()
        {
            string daemon = "tcp:127.0.0.1:" + Helpers.FreePort();
            TibRendezvous silent = Bus(daemon, "FEN.SILENT");
            // Bounds how long an incoming request may go unanswered. This bus has no reply
            // handler, so it raises S10001. The requester's limit of 3 is set above this 1.
            silent.SendRequestTime = 1;
            Exception timeout = null;
            silent.OnTimeout += (s, m, ex) => timeout = ex;
            silent.Start();
            TibRendezvous requester = Bus(daemon);
            requester.SendReplyTime = 3;
            requester.Start();
            try
            {
                requester.SendMessage(new XmlMessage(Request("LotRequest", "T-9")) { SendSubject = "FEN.SILENT" });
                Assert.True(Helpers.Wait(() => timeout != null));
                Assert.Equal("S10001", timeout.Source);
            }
            finally { requester.Stop(); silent.Stop(); }
        }

        [Theory]
        [InlineData(TransportType.Certiry)]
        [InlineData(TransportType.Distributed)]
        public void CertifiedAndDistributedModes_DeliverThroughDispatchers(TransportType mode)
        {
            string daemon = "tcp:127.0.0.1:" + Helpers.FreePort();
            // In Rendezvous subjects, ">" matches one or more trailing elements, so FEN.CM.>
            // matches FEN.CM.LOT.EVENT.
            TibRendezvous receiver = Bus(daemon, "FEN.CM.>");
            receiver.ServerInfos[0].TransportType = mode;
            string heard = null;
            receiver.OnReceived += (s, m) => heard = m.XmlData.MessageName;
            receiver.Start();
            TibRendezvous sender = Bus(daemon);
            // Both buses use the same mode, so delivery goes through the dispatchers for that
            // mode.
            sender.ServerInfos[0].TransportType = mode;
            sender.Start();
            try
            {
                sender.SendMessage(new XmlMessage(Request("LotEvent", "T-7")) { SendSubject = "FEN.CM.LOT.EVENT" });
                Assert.True(Helpers.Wait(() => heard != null));
                Assert.Equal("LotEvent", heard);
            }
            finally { sender.Stop(); receiver.Stop(); }
        }

        [Fact]
        public void MessageParser_FillsFunctionsAndMacros()
        {
            MessageParser parser = new MessageParser();
            // The parser keeps the GetIncrement counter across messages: the first message gets 5
            // and the second gets 6.
            parser.MessageValues.Add(new MessageValue { Name = "Seq", Format = "FUNCTION", Value = "GetIncrement(5)" });
            // The macro refers to Seq2, which is added after it, and still resolves to LOT_7.
            parser.MessageValues.Add(new MessageValue { Name = "LotID", Format = "MACRO", Value = "LOT_%Seq2%" });
            parser.MessageValues.Add(new MessageValue { Name = "Seq2", Value = "7" });
            // With LotID LOT_7 and Seq2 7, the PANELID texts start LOT_7_07, then LOT_7_06. Only
            // these first two are checked.
            parser.MessageValues.Add(new MessageValue { Name = "PANELLIST", Format = "FUNCTION", Value = "GetPanelList(%XMLNODE%,%LotID%,%Seq2%)" });
            XmlMessage first = parser.CreateSendMessage(Request("LotInfo", "T-4", "<Seq/><LotID/><PANELLIST/>"));
            // This message holds only Seq, so it shows the counter step without the other values.
            XmlMessage second = parser.CreateSendMessage(Request("LotInfo", "T-5", "<Seq/>"));
            Assert.Equal("5", first.XmlData.GetValue("Seq"));
            Assert.Equal("6", second.XmlData.GetValue("Seq"));
            Assert.Equal("LOT_7", first.XmlData.GetValue("LotID"));
            Assert.Equal(new[] { "LOT_7_07", "LOT_7_06" }, System.Linq.Enumerable.Take(System.Linq.Enumerable.Select(first.XmlData.GetNodes("PANELID"), n => n.InnerText), 2));
        }

        [Fact]
        public void SimulatorReplyFiles_AreFilledFromTheRequest()
        {
            string dir = Helpers.TempDir();
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "LotRequest_1.xml"),
                "<Message><Header><MessageName>LotRequestReply</MessageName><TransactionID/><SendSubjectName/><ReplySubjectName/></Header><Body><LotID/><Qty/></Body></Message>");
            // PathMessageReply points at the folder where LotRequest_1.xml was written for a
            // LotRequest.
            MessageParser parser = new MessageParser { PathMessageReply = dir };
            parser.MessageValues.Add(new MessageValue { Name = "Qty", Value = "3" });
            // Round-tripping through Message makes the request look like one received from the
            // bus.
            XmlMessage request = new XmlMessage(new XmlMessage(Request("LotRequest", "T-8", "<LotID>L9</LotID>")) { SendSubject = "FEN.EQ.REQ" }.Message);
            // One file gives one reply. In it, TransactionID comes from the request,
            // SendSubjectName from the request's ReplySubjectName, LotID from the request body and
            // Qty from MessageValues.
            XmlMessage reply = Assert.Single(parser.CreateSendReplyMessages(request));
            Assert.True(reply.IsReply);
            Assert.Equal(("T-8", "FEN.EQ.RPY", "L9", "3"), (reply.XmlData.TransactionID, reply.XmlData.SendSubjectName, reply.XmlData.GetValue("LotID"), reply.XmlData.GetValue("Qty")));
        }

        [Fact]
        public void XmlData_SurvivesTheBusMessage()
        {
            // The body holds backslashes and an escaped ampersand, and both must read back
            // unchanged from the bus form.
            XmlMessage sent = new XmlMessage(Request("Path", "T-6", @"<Dir>C:\temp\new</Dir><Text>a &amp; b</Text>")) { SendSubject = "X" };
            XmlMessage received = new XmlMessage(sent.Message);
            Assert.Equal(@"C:\temp\new", received.XmlData.GetValue("Dir"));
            Assert.Equal("a & b", received.XmlData.GetValue("Text"));
            Assert.Equal("T-6", received.XmlData.TransactionID);
            // A message built with only a SendSubject reads back as not being a request.
            Assert.False(received.SendRequestFlag);
        }

        [Fact]
        public void XmlData_TakesTextWithMarkupCharactersAsText()
        {
            XmlData data = new XmlData(Request("LotInfo", "T-9", "<ReturnMessage/>"));
            // The setters take plain text, so "<" and "&" are stored as characters, not parsed as
            // markup.
            data.ReturnMessage = "Qty < 5 & <none>";
            data.AddChildNode(data.Body, "Note", "a & b");
            Assert.Equal(("Qty < 5 & <none>", "a & b"), (data.ReturnMessage, data.GetValue("Note")));
        }

        [Fact]
        public void XmlData_InsertBeforeAndAfter_AddSiblingsOfTheNode()
        {
            XmlData data = new XmlData(Request("LotInfo", "T-7", "<LotID>L1</LotID>"));
            // InsertBefore and InsertAfter add siblings inside Body around LotID, giving the order
            // PortID, LotID, Qty.
            data.InsertBefore(data.GetNode("LotID"), "PortID", "P1");
            data.InsertAfter(data.GetNode("LotID"), "Qty", "3");
            Assert.Equal(new[] { "PortID", "LotID", "Qty" }, System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<System.Xml.XmlNode>(data.Body.ChildNodes), n => n.Name));
            Assert.Equal(("P1", "3"), (data.GetValue("PortID"), data.GetValue("Qty")));
        }
    }
}
