// Stand-in for a PLC's MC protocol 3E binary port: runs McPlcServer on 127.0.0.1 as a console program.
// Usage: mono McPlc.exe [port]   (default 5000; 0 picks a free port). Enter or end of input stops it.
using System;
using System.Threading;

namespace McPlc
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            McPlcServer server = new McPlcServer();
            server.Start(args.Length > 0 ? int.Parse(args[0]) : 5000);
            Console.WriteLine("McPlc listening on 127.0.0.1:{0}", server.Port);
            if (Console.ReadLine() == null)
            {
                // No console input (started in the background): run until killed.
                Thread.Sleep(Timeout.Infinite);
            }
            server.Stop();
        }
    }
}
