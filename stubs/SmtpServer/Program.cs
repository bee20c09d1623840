// Start of the SMTP stand-in (see SmtpServer.cs):
//   mono SmtpServer.exe --port 2525 [--out DIRECTORY]
// Prints the envelope of every message it accepts; with --out it also writes each one as an .eml file.
using System;
using System.IO;
using System.Threading;

namespace Stubs.SmtpServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 2525;
            string outDirectory = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--out": outDirectory = args[i + 1]; break;
                }
            }
            using (var server = new SmtpServer(port))
            {
                int count = 0;
                server.MessageReceived += mail =>
                {
                    int number = Interlocked.Increment(ref count);
                    Console.WriteLine("#" + number + " from " + mail.From + " to " + string.Join(", ", mail.Recipients) + ", " + mail.Data.Length + " chars");
                    if (outDirectory != null)
                    {
                        Directory.CreateDirectory(outDirectory);
                        File.WriteAllText(Path.Combine(outDirectory, number + ".eml"), mail.Data);
                    }
                };
                server.Start();
                Console.WriteLine("SMTP stand-in listening on 127.0.0.1:" + server.Port + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
