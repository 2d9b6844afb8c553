/*
 * Small test helpers: a free loopback port, a fresh temp folder, a polling wait, and FtpHost.
 * FtpHost starts a Python script over a folder, passing port 0 and a user and password, then takes
 * the port it reports from the first line of its output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Fenvatec.Tests
{
    internal static class Helpers
    {
        public static int FreePort()
        {
            // Binding to port 0 lets the OS assign an unused port, which is read back from the
            // endpoint before the listener is released.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static string TempDir()
        {
            // A GUID in N format, 32 hex digits with no dashes, makes each folder name unique.
            string dir = Path.Combine(Path.GetTempPath(), "fen_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Polls every 20 ms until done is true or ms milliseconds have passed, then checks once
        /// more, so a success at the last moment still counts.
        /// </summary>
        public static bool Wait(Func<bool> done, int ms = 5000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms) Thread.Sleep(20);
            return done();
        }
    }

    /// <summary>Starts the FTP stand-in (stubs/Ftp/dos_ftpd.py) on a free loopback port over a folder.</summary>
    internal sealed class FtpHost : IDisposable
    {
        private readonly Process process;
        public int Port { get; }

        public FtpHost(string root)
        {
            string python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ftp", "dos_ftpd.py");
            process = Process.Start(new ProcessStartInfo(python, $"-u \"{script}\" \"{root}\" 0 user pw")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Stderr is read and discarded so that the script cannot block writing to a full pipe.
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            // Blocks until the script prints its first line; if output ends before that, the
            // script has exited and an error is thrown.
            string line = process.StandardOutput.ReadLine() ?? throw new InvalidOperationException("FTP stand-in did not start");
            // The second space-separated word of that line is taken as the port number.
            Port = int.Parse(line.Split(' ')[1]);
        }

        /// <summary>
        /// Kill can throw when the process has already ended; that is ignored so the handle is
        /// still released.
        /// </summary>
        public void Dispose() { try { process.Kill(); } catch (Exception) { } process.Dispose(); }
    }
}
