// ApiStub: starts the replacement web API (see ApiServer.cs) on the prefix given, or on
// http://127.0.0.1:5080/, and serves until the process is stopped.
using System;
using System.IO;
using System.Threading;

namespace ApiStub
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            ApiServer server = new ApiServer(prefix, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            server.Start();
            Console.WriteLine("ApiStub listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
