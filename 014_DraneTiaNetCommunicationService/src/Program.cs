namespace DraneTia.Net.CommunicationService
{
    using System;
    using System.Diagnostics;
    using System.Threading;

    /// <summary>
    /// Starts the communication service: DraneTia.Net.CommunicationService.exe --bos SCRIPTPATH [--port N]
    /// (BOS's script folder, the port on 127.0.0.1 it serves; logs go to the console).
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string bos = null;
            int port = 5081;
            // Arguments are read in pairs. Unknown flags and an odd trailing argument are ignored.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--bos": bos = args[i + 1]; break;
                    // A port that is not a number throws here and ends the process.
                    case "--port": port = int.Parse(args[i + 1]); break;
                }
            }
            if (bos == null)
            {
                Console.Error.WriteLine("usage: DraneTia.Net.CommunicationService.exe --bos SCRIPTPATH [--port N]");
                // Exit code 2 marks a usage error.
                return 2;
            }
            Trace.Listeners.Add(new ConsoleTraceListener());
            var stopped = new ManualResetEvent(false);
            // Cancelling the default exit keeps the process alive, so the using block can dispose
            // the host.
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stopped.Set(); };
            using (var host = new CommunicationServiceHost(bos, port))
            {
                host.Start();
                Console.WriteLine("Communication service listening on " + host.Url + " (Ctrl+C stops it)");
                stopped.WaitOne();
            }
            return 0;
        }
    }
}
