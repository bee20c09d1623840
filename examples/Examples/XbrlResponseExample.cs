using System;
using System.IO;
using DraneTia.CytaDor.XbrlResponseReader;

namespace Examples
{
    /// <summary>010: reads a tax-authority response file as the host does.</summary>
    internal static class XbrlResponseExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: xbrl RESPONSE.xml [Omzetbelasting|ICP|ICL]");
                return 2;
            }
            var reader = new ResponseReader();
            // The message type defaults to Omzetbelasting when none is given.
            bool loaded = reader.LoadMessageContent(File.ReadAllText(args[0]), args.Length > 1 ? args[1] : "Omzetbelasting");
            Console.WriteLine("loaded: " + loaded);
            if (!loaded)
            {
                Console.WriteLine("error: " + reader.ResponseReaderErrorMessage);
            }
            // These are printed even when loading failed, so they show whatever the reader holds
            // then.
            Console.WriteLine("acknowledged: " + reader.IsAcknowledged);
            Console.WriteLine("version: " + reader.Version);
            Console.WriteLine("descriptions:" + Environment.NewLine + reader.Descriptions);
            return loaded ? 0 : 1;
        }
    }
}
