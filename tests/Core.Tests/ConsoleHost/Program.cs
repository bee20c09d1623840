using System;
using System.Collections.Generic;
using Galbemex.Core.v2.AppConsole;

namespace ConsoleHost
{
    /// <summary>
    /// Test helper for Core.Tests: the smallest application on AppConsoleApplicationBase, with one
    /// command, "greet NAME", whose parameters Tab completes from a list.
    /// </summary>
    internal sealed class Program : AppConsoleApplicationBase
    {
        private static int Main(string[] args)
        {
            new Program().StartOperations("ConsoleHost.exe " + string.Join(" ", args));
            return 0;
        }

        protected override string GetAppName() => "Greeter";

        protected override void RegisterCommands(AppConsole appConsole) =>
            appConsole.CommandTable.Add("greet", "greet <name>", AppConsole.CommandType.ConsoleAndCommandLineWithParameter,
                name => Console.WriteLine("Hello " + name + "!"), new List<string> { "world", "team lead", "team mates" });

        protected override void OnStart(string[] args) => Console.WriteLine("Started.");

        protected override void OnStop() => Console.WriteLine("Stopped.");
    }
}
