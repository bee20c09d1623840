using System;

namespace Galbemex.Core.v2.AppConsole
{
    /// <summary>
    /// Service base with the following functionality:
    /// Can be started from command line with parameters (as long as the service is not installed as an actual service)
    /// All parameters will still be given to as parameters to the application as OnStart were called as part of ServiceStart (if it had actually been a service in the usual sense)
    /// </summary>
    public class AppConsoleServiceBase : System.ServiceProcess.ServiceBase
    {
        public void StartOperations(string commandLine)
        {
            // The interactive console runs only when a user session is present. Otherwise the
            // process runs under the service control manager.
            if (Environment.UserInteractive)
            {
                System.Console.WriteLine("{0} initializing.", GetReadableServiceName());
                RegisterCommands(AppConsole.Instance);
                AppConsole.Instance.StartOperationsDelegate = StartHandler;
                AppConsole.Instance.StopOperationsDelegate = StopHandler;
                if (AppConsole.Instance.ProcessCommandLine(commandLine))
                {
                    AppConsole.Instance.MainLoop();
                }
                System.Console.WriteLine("{0} closing.", GetReadableServiceName());
            }
            else
            {
                // When running as a service, no command line is processed and no AppConsole
                // commands are registered.
                System.ServiceProcess.ServiceBase.Run(this);
            }
        }

        void StartHandler(string parameter)
        {
            if(Environment.UserInteractive)
                System.Console.WriteLine("\n************ Initialization complete *************\n");
            if (!string.IsNullOrEmpty(parameter))
                OnStart(parameter.Split(' '));
            else
                OnStart(new string[0]);
        }

        void StopHandler(string parameter)
        {
            if (! string.IsNullOrEmpty(parameter))
                Galbemex.Core.v2.Diagnostics.Log.LogManager.GetLogger().Error("Got parameter for StopHandler: " + parameter);
            OnStop();
        }


        protected virtual void RegisterCommands(AppConsole appConsole)
        {
        }

        protected virtual string GetReadableServiceName()
        {
            return ServiceName;
        }
    }
}
