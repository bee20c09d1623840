// Start of the e-banking server stand-in (see EBankingServer.cs):
//   mono EBankingServer.exe --port 5090 [--data state.json]
// state.json holds an EBankingState (accounts, registrations, transactions, ...) to start from.
using System;
using System.IO;
using System.Threading;
using Newtonsoft.Json;

namespace Stubs.EBankingServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 5090;
            string data = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                }
            }
            using (var server = new EBankingServer(port))
            {
                if (data != null)
                    server.State = JsonConvert.DeserializeObject<EBankingState>(File.ReadAllText(data));
                server.Start();
                Console.WriteLine("e-banking stand-in listening on " + server.BaseAddress);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
