// Stand-in for SQL Server: runs the TDS stand-in as a console program.
//   mono SqlServerStandIn.exe [port] [data folder]   (default 1433, databases in memory)
using System;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            using (var server = new TdsServer("127.0.0.1", port, args.Length > 1 ? args[1] : null).Start())
            {
                Console.WriteLine("SQL Server stand-in listening on 127.0.0.1,{0}", server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
