/*
 * Integration tests for three parts: the XLogger rolling file and text box output, AsyncSocket
 * over loopback, and the FTP client against a local FtpHost. Socket and logger callbacks arrive on
 * other threads, so each test polls shared local flags through Helpers.Wait instead of asserting
 * at once. Helpers also supplies fresh temp folders and free ports, which keeps the tests from
 * colliding with one another.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FENVATEC;
using FENVATEC.NETWORK;
using log4net.Core;
using Xunit;

namespace Fenvatec.Tests
{
    public class LoggerSocketFtpTests
    {
        [Fact]
        public void Job2_XLogger_HourlyFile_Levels_TextBox()
        {
            string dir = Helpers.TempDir() + Path.DirectorySeparatorChar;
            XLogger logger = new XLogger("Job2");
            // The layout "%level %message%newline" is why the file lines read "INFO first line"
            // and "ERROR second line".
            logger.AddRollingFileAppender(dir, "%level %message%newline");
            RichTextBox box = new RichTextBox();
            // Attaching the RichTextBox makes each logged line appear in the box as well as in the
            // file.
            logger.Control = box;

            logger.Info("first line");
            // Raising the threshold to Warn filters out the next Info call, while Error still
            // passes.
            logger.SetLevel(Level.Warn);
            logger.Info("dropped line");
            logger.Error("second line", System.Drawing.Color.Red);
            logger.ClearAppender();

            // The expected file name is the logger name plus the current hour in yyyyMMddHH
            // format, which matches the hourly file the appender writes.
            string file = Path.Combine(dir, "Job2_" + DateTime.Now.ToString("yyyyMMddHH") + ".log");
            string text = File.ReadAllText(file);
            Assert.Contains("INFO first line", text);
            Assert.Contains("ERROR second line", text);
            Assert.DoesNotContain("dropped", text);
            Assert.Contains("first line", box.Text);
            Assert.Contains("second line", box.Text);
        }

        [Fact]
        public void Job3_AsyncSocket_EchoOnLoopback()
        {
            int port = Helpers.FreePort();
            AsyncSocket peer = null;
            string received = null;
            bool closed = false;
            AsyncSocket server = new AsyncSocket();
            server.OnAccept += (s, a) =>
            {
                // The raw accepted socket is wrapped in its own AsyncSocket. Handlers for that
                // connection go on this wrapper, not on the listening server.
                AsyncSocket p = new AsyncSocket(a.Socket);
                // The peer answers every receive with a prefixed copy of the bytes, so "ping"
                // returns as "echo:ping".
                p.OnReceive += (ps, pa) => ps.Send("echo:" + Encoding.ASCII.GetString(pa.Bytes));
                p.OnClose += (ps, pa) => closed = true;
                peer = p;
            };
            server.Listen("127.0.0.1", port);

            AsyncSocket client = new AsyncSocket("127.0.0.1", port);
            client.OnReceive += (s, a) => received = Encoding.ASCII.GetString(a.Bytes);
            client.Connect();
            // Waiting until both the client is connected and the peer exists keeps the send from
            // racing the accept.
            Assert.True(Helpers.Wait(() => client.Connected && peer != null));
            client.Send("ping");
            Assert.True(Helpers.Wait(() => received != null));
            Assert.Equal("echo:ping", received);

            client.Close();
            // Closing the client is expected to raise OnClose on the server-side peer.
            Assert.True(Helpers.Wait(() => closed));
            server.Close();
        }

        [Fact]
        public void Job3_AsyncSocket_AcceptedPeerGetsDataSentBeforeItsHandler()
        {
            int port = Helpers.FreePort();
            AsyncSocket peer = null;
            AsyncSocket server = new AsyncSocket();
            server.OnAccept += (s, a) => peer = new AsyncSocket(a.Socket);
            server.Listen("127.0.0.1", port);

            AsyncSocket client = new AsyncSocket("127.0.0.1", port);
            client.Connect();
            Assert.True(Helpers.Wait(() => client.Connected && peer != null));
            client.Send("hello");
            System.Threading.Thread.Sleep(300); // the data is there before the handler
            string received = null;
            // The handler is attached after "hello" has already arrived, and the test expects the
            // waiting data to still reach it.
            peer.OnReceive += (s, a) => received = Encoding.ASCII.GetString(a.Bytes);
            Assert.True(Helpers.Wait(() => received != null));
            Assert.Equal("hello", received);
            client.Close();
            server.Close();
        }

        [Fact]
        public void Job3_AsyncSocket_ConnectsAgainAfterClose()
        {
            int port = Helpers.FreePort();
            var peers = new System.Collections.Generic.List<AsyncSocket>();
            AsyncSocket server = new AsyncSocket();
            // Every accept adds one wrapper, so the count of peers tells how many connections the
            // server saw.
            server.OnAccept += (s, a) => peers.Add(new AsyncSocket(a.Socket));
            server.Listen("127.0.0.1", port);

            bool closed = false;
            AsyncSocket client = new AsyncSocket("127.0.0.1", port);
            client.OnClose += (s, a) => closed = true;
            client.Connect();
            Assert.True(Helpers.Wait(() => client.Connected && peers.Count == 1));
            client.Close();
            Assert.True(Helpers.Wait(() => closed));
            Helpers.Wait(() => client.Socket == null, 1000); // the socket is let go just after OnClose

            // The same AsyncSocket object connects a second time after closing, and the server
            // must see a second accept, making the count 2.
            client.Connect();
            Assert.True(Helpers.Wait(() => client.Connected && peers.Count == 2));
            client.Close();
            server.Close();
        }

        [Fact]
        public void Job4_Ftp_ListBrowseDownloadTree()
        {
            string root = Helpers.TempDir();
            // The tree is root/top.txt and root/Sub1/Deep/d.txt, so the root holds two entries:
            // one file and one folder.
            Directory.CreateDirectory(Path.Combine(root, "Sub1", "Deep"));
            File.WriteAllText(Path.Combine(root, "top.txt"), "top");
            File.WriteAllText(Path.Combine(root, "Sub1", "Deep", "d.txt"), "deep file");
            using (FtpHost host = new FtpHost(root))
            {
                FtpClient client = new FtpClient($"ftp://127.0.0.1:{host.Port}", "user", "pw");
                Assert.Equal(2, client.GetList("/").Length);
                FtpObject[] top = client.GetFtpObjects("/");
                // Length is the file size in bytes, and "top" is 3 bytes.
                Assert.Equal(3L, ((FtpFile)top.Single(o => o.Name == "top.txt")).Length);

                FtpDirectory home = new FtpDirectory();
                // The call with 1 also fills Sub1.Childs with Deep, as the next assert checks.
                FtpObject[] childs = home.GetChilds(client, 1);
                FtpDirectory sub1 = (FtpDirectory)childs.Single(o => o.Name == "Sub1");
                Assert.Equal("Deep", sub1.Childs.Single().Name);

                // The tree node mirrors the directories already loaded, so Sub1's node has Deep as
                // its child.
                TreeNode node = home.GetTreeNode();
                Assert.Equal("Deep", node.Nodes.Cast<TreeNode>().Single(n => n.Text == "Sub1").Nodes[0].Text);

                // The "new" folder does not exist yet, and the download is expected to succeed and
                // create it.
                string local = Path.Combine(Helpers.TempDir(), "new", "d.txt");
                Assert.True(client.Download("/Sub1/Deep/d.txt", local));
                Assert.Equal("deep file", File.ReadAllText(local));
            }
        }
    }
}
