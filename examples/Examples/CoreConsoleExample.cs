using System;
using Galbemex.Core.v2.AppConsole;
using Galbemex.Core.v2.Text;

namespace Examples
{
    /// <summary>
    /// 024: a small interactive console application on AppConsoleApplicationBase with one command,
    /// "expand TEXT", which expands %name% references against the application's variables. It
    /// reads the commands typed at the console (help, expand ..., quit); arguments given are run as
    /// its command line first (-expand:"Hello %user%").
    /// </summary>
    internal static class CoreConsoleExample
    {
        public static int Run(string[] args)
        {
            // The console parses its command line after a program name, as the host passes it.
            new ExpandConsoleApplication().StartOperations("Examples.exe " + string.Join(" ", args));
            return 0;
        }

        private sealed class ExpandConsoleApplication : AppConsoleApplicationBase
        {
            private readonly Variables _variables = new Variables(false) { VariableDelimiter = '%' };

            protected override string GetAppName() => "Expand console";

            protected override void RegisterCommands(AppConsole appConsole)
            {
                _variables.SetString("user", Environment.UserName);
                _variables.SetString("machine", Environment.MachineName);
                appConsole.CommandTable.Add("expand", "expand <text>. Expands %user% and %machine% in the text",
                    AppConsole.CommandType.ConsoleAndCommandLineWithParameter, text => Console.WriteLine(_variables.Expand(text)));
            }

            protected override void OnStart(string[] args) => Console.WriteLine("Variables: " + string.Join(", ", _variables.Names));

            protected override void OnStop() => Console.WriteLine("Stopped.");
        }
    }
}
