using System;
using System.Collections.Generic;

namespace Examples
{
    /// <summary>Plays the host's part: <c>Examples.exe &lt;library&gt; ...</c> runs that library's example.</summary>
    internal static class Program
    {
        /// <summary>
        /// Keys are case-insensitive, so "XBRL" runs the xbrl example. Index initializers call the
        /// setter, so a repeated key silently replaces the earlier entry.
        /// </summary>
        private static readonly Dictionary<string, Func<string[], int>> _examples =
            new Dictionary<string, Func<string[], int>>(StringComparer.OrdinalIgnoreCase)
            {
                ["xbrl"] = XbrlResponseExample.Run,
                ["activation"] = ActivationMessageExample.Run,
                ["communicationclient"] = CommunicationClientExample.Run,
                ["core"] = CoreConsoleExample.Run,
                ["licensing"] = LicensingClientExample.Run,
                ["data"] = DataExample.Run,
                ["shared"] = SharedExample.Run,
                ["controls"] = ControlsExample.Run,
                ["sbr"] = SbrPortalExample.Run,
                ["ralrenex"] = RalrenexExample.Run,
                ["communicator"] = CommunicatorExample.Run,
                ["portal"] = CustomerPortalExample.Run,
                ["invoice"] = InvoiceViewerExample.Run,
                ["bridge"] = BridgeExample.Run,
                ["ebanking"] = EBankingExample.Run,
                ["dalsalor"] = DalsaLorExample.Run,
                ["infoline"] = InfolineExample.Run,
                ["dranetianet"] = DraneTiaNetExample.Run,
                ["password"] = PasswordExample.Run,
                ["xbrlsign"] = XbrlSignExample.Run,
                ["pivot"] = PivotExample.Run,
                ["brisavio"] = BrisavioExample.Run,
                ["webviewer"] = WebViewerExample.Run,
                // more examples: one line each, above this comment
            };

        private static int Main(string[] args)
        {
            // No arguments or an unknown name both print the list of keys and exit with 2, the
            // same code the examples use for usage errors.
            if (args.Length == 0 || !_examples.TryGetValue(args[0], out var run))
            {
                Console.Error.WriteLine("usage: Examples.exe <library> ...; libraries: " + string.Join(", ", _examples.Keys));
                return 2;
            }
            // The library name is dropped. With only a name given, rest is empty and the example
            // prints its own usage.
            var rest = new string[args.Length - 1];
            Array.Copy(args, 1, rest, 0, rest.Length);
            // Each example returns 0 on success, 1 on failure and 2 on a usage error.
            return run(rest);
        }
    }
}
