// Stand-in for the Frog platform's server: a plain replacement that lets EvnoRen and LanroMex run
// here. It is not the platform, and it binds loopback only.
using System;
using System.Threading;

namespace FrogServer
{
    public static class Program
    {
        /// <summary>
        /// FrogServer.exe PORT DATA-FOLDER [CONSUMER-KEY CONSUMER-SECRET]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 2 && args.Length != 4)
            {
                Console.Error.WriteLine("usage: FrogServer.exe PORT DATA-FOLDER [CONSUMER-KEY CONSUMER-SECRET]");
                return 2;
            }
            var server = args.Length == 4
                ? new Server(int.Parse(args[0]), args[1], args[2], args[3])
                : new Server(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("Frog stand-in on http://127.0.0.1:{0}/, data in {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
