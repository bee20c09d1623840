// Starts the stand-in for the SBR gateway or the Ralrenex document service on https://127.0.0.1:<port>/:
//   SbrRalrenexServices.exe sbr --port N
//   SbrRalrenexServices.exe ralrenex --port N [--transactions KVK=FILE.xml]... [--document ID=FILE]... [--statement KVK=ID@yyyy-MM-dd]...
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace SbrRalrenexServices
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int portIndex = Array.IndexOf(args, "--port");
            if (args.Length < 3 || portIndex < 0 || (args[0] != "sbr" && args[0] != "ralrenex"))
            {
                Console.Error.WriteLine("usage: SbrRalrenexServices.exe sbr|ralrenex --port N [--transactions KVK=FILE.xml] [--document ID=FILE] [--statement KVK=ID@yyyy-MM-dd]");
                return 2;
            }
            int port = int.Parse(args[portIndex + 1], CultureInfo.InvariantCulture);
            HttpsSoapListener server;
            if (args[0] == "sbr")
            {
                server = new SbrGatewayServer(port);
            }
            else
            {
                var ralrenex = new RalrenexServer(port);
                for (int i = 1; i + 1 < args.Length; i++)
                {
                    string[] pair = args[i + 1].Split(new[] { '=' }, 2);
                    if (args[i] == "--transactions") ralrenex.AddTransactionDetails(pair[0], File.ReadAllText(pair[1]));
                    if (args[i] == "--document") ralrenex.AddDocument(pair[0], Path.GetFileNameWithoutExtension(pair[1]), Path.GetExtension(pair[1]).TrimStart('.'), File.ReadAllText(pair[1]));
                    if (args[i] == "--statement")
                    {
                        string[] statement = pair[1].Split('@');
                        ralrenex.AddBankStatement(pair[0], long.Parse(statement[0], CultureInfo.InvariantCulture), DateTime.Parse(statement[1], CultureInfo.InvariantCulture));
                    }
                }
                server = ralrenex;
            }
            Console.WriteLine("{0} stand-in on https://127.0.0.1:{1}/ (certificate {2})", args[0], port, server.CertificateFile);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
