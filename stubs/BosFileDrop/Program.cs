// Start of the DraneTia back office (BOS) file-drop stand-in (see BosServer.cs):
//   mono BosFileDrop.exe --folder SCRIPTPATH [--data data.xml]
using System;
using System.Threading;

namespace Stubs.BosFileDrop
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string folder = null;
            string data = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--folder": folder = args[i + 1]; break;
                    case "--data": data = args[i + 1]; break;
                }
            }
            if (folder == null)
            {
                Console.Error.WriteLine("usage: BosFileDrop.exe --folder SCRIPTPATH [--data data.xml]");
                return 2;
            }
            using (var server = new BosServer(folder, data))
            {
                server.Start();
                Console.WriteLine("BOS stand-in serving " + server.ScriptPath + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
