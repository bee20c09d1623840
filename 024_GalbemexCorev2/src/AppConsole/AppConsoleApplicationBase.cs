/*
 * Lets a host application run on AppConsole by implementing the abstract members. StartOperations
 * registers the host's commands and hooks StartHandler and StopHandler into the singleton, then
 * processes the command line. That processing ends with startOperations, which calls OnStart, and
 * MainLoop runs until quit triggers stopOperations, which calls OnStop.
 */
namespace Galbemex.Core.v2.AppConsole
{
    using System;

    public abstract class AppConsoleApplicationBase
    {
        protected abstract void RegisterCommands(AppConsole appConsole);
        protected abstract string GetAppName();

        protected abstract void OnStart(string[] args);

        /// <param name="commandLine">A string which contains command line which should be sent to AppConsole instance</param>
        public void StartOperations(string commandLine)
        {
            Console.WriteLine("{0} initializing.", GetAppName());
            RegisterCommands(AppConsole.Instance);
            AppConsole.Instance.StartOperationsDelegate = StartHandler;
            AppConsole.Instance.StopOperationsDelegate = StopHandler;
            // False means the user refused to continue after command-line errors, so the loop and
            // the start hook are both skipped.
            if (AppConsole.Instance.ProcessCommandLine(commandLine))
            {
                AppConsole.Instance.MainLoop();
            }
            Console.WriteLine("{0} closing.", GetAppName());
        }

        void StartHandler(string parameter)
        {
            if(Environment.UserInteractive)
                Console.WriteLine("\n************ Initialization complete *************\n");
            // AppConsole's startOperations command passes null, so OnStart receives an empty
            // array; a non-empty parameter would be split on single spaces.
            if (string.IsNullOrEmpty(parameter))
                OnStart(new String[0]);
            else
                OnStart(parameter.Split(' '));
        }

        void StopHandler(string parameter)
        {
            if (! string.IsNullOrEmpty(parameter))
                Galbemex.Core.v2.Diagnostics.Log.LogManager.GetLogger().Error("Got parameter for StopHandler: " + parameter);
            OnStop();
        }

        protected abstract void OnStop();
  
    }
}
