// Console entry of the web-API stand-in (see WebApiServer.cs): a small working replacement of the
// case-management web API and its sign-in proxy for this machine, not the real service.
//     WebApi.exe [PORT [DATAFILE]]    defaults: 8801 and sample-data.json beside the exe
using System;
using System.IO;
using System.Threading;

namespace WebApi
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8801;
            if (args.Length > 0 && (!int.TryParse(args[0], out port) || port <= 0 || port > 65535))
            {
                Console.Error.WriteLine("usage: WebApi.exe [PORT [DATAFILE]]");
                return 2;
            }
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-data.json");
            if (!File.Exists(dataFile))
                Console.Error.WriteLine("Data file " + dataFile + " not found: starting empty, it is written on the first change.");

            var server = new WebApiServer(port, Path.GetFullPath(dataFile)) { Log = Console.Out };
            server.Start();
            Console.WriteLine("WebApi stand-in listening on " + server.BaseUrl + " with data " + Path.GetFullPath(dataFile));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
