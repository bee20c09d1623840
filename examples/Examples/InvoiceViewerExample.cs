using System;
using DraneTia.DocumentCenter.Integration.InvoiceViewer;

namespace Examples
{
    /// <summary>016: saves or shows an invoice document through the workflow client named in the registry.</summary>
    internal static class InvoiceViewerExample
    {
        public static int Run(string[] args)
        {
            // Short-circuiting means args[2] is read only when at least five arguments are given.
            // "save" also needs DIR as args[5].
            if (args.Length < 5 || (args[0] == "save" && args.Length < 6) || !int.TryParse(args[2], out int documentId))
            {
                Console.Error.WriteLine("usage: invoice save|show COMPANY DOCUMENTID USER PASSWORD [DIR]");
                return 2;
            }
            var viewer = new InvoiceViewer();
            string result = args[0] == "save"
                ? viewer.SaveInvoice(args[1], documentId, args[3], args[4], args[5])
                : viewer.ShowInvoice(args[1], documentId, args[3], args[4]);
            // An empty result means success. Any other text is the error, and the exit code is 1.
            Console.WriteLine(result.Length == 0 ? args[0] + ": done" : args[0] + ": " + result);
            return result.Length == 0 ? 0 : 1;
        }
    }
}
