/*
 * Runs a single-instance interactive command console for a host application. The private
 * constructor fills a table of named commands, each a delegate taking one parameter string, and
 * sends all Console output through a buffering writer. ProcessCommandLine runs commands parsed
 * from the process command line, adding startOperations if it is missing. MainLoop then reads keys
 * one at a time, hands them to the manual, tab-completion or history line editor, and runs the
 * finished line on Enter. Both paths end in ExecuteCommand. The startOperations and stopOperations
 * commands call the hooks set by the host, and stopOperations also runs after quit ends the loop.
 */
namespace Galbemex.Core.v2.AppConsole
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using Galbemex.Core.v2.Text;

    public sealed class AppConsole
    {
        /// <summary>
        /// Bit flags: 1 marks a command usable on the command line, 2 marks one usable from the
        /// console, and 4 marks one that needs a parameter; the other members are OR combinations
        /// of these. ProcessCommandLine reads only bit 4, and LookupColorCode uses bits 1 and 2 to
        /// pick the help colour.
        /// </summary>
        [Flags]
        public enum CommandType
        {
            CommandLine = 1,
            ConsoleCommand = 2,
            ConsoleAndCommandLine = 3,
            RequireParameter = 4,
            CommandLineWithParameter = 5,
            ConsoleCommandWithParameter = 6,
            ConsoleAndCommandLineWithParameter = 7
        }
        /// <summary>
        /// Signature every registered command handler must have: it receives everything after the
        /// first space of the command string, or "" when there is no space.
        /// </summary>
        public delegate void CommandDelegate(string param);
        public delegate List<string> AutoCompleteOptionsDelegate(string command, string parametersSoFar, string autoCompleteText);

        private CommandTabResolve m_tabCommand;
        private CommandManual m_manCommand;
        private CommandHistory m_hstCommand;
        /// <summary>
        /// Host hooks invoked by the startOperations and stopOperations commands; while they are
        /// null those commands only change the console colour.
        /// </summary>
        private CommandDelegate m_startOperationsDelegate = null;
        private CommandDelegate m_stopOperationsDelegate = null;
        private CommandTable m_commandTable = new CommandTable();

        /// <summary>
        /// Set to false only by the quit command; MainLoop checks it once after each key, so the
        /// loop ends after the key whose Enter ran quit.
        /// </summary>
        private bool m_ContinueRunning = true;
        /// <summary>
        /// Receives all Console output once the constructor calls SetOut; its buffer backs the
        /// buffer.* commands and GetOutput.
        /// </summary>
        private ConsoleStream m_consoleOutputStream = new ConsoleStream();
        /// <summary>
        /// Stop signal for the AutoEcho thread: Set ends the loop, and AutoEcho calls Reset before
        /// it starts a new thread.
        /// </summary>
        private ManualResetEvent m_autoEchoEvent = new ManualResetEvent(false);
        
        /// <summary>
        /// Lazily created singleton guarded by m_LockObject.
        /// </summary>
        private static AppConsole m_Instance = null;
        private static readonly object m_LockObject = new object();

        #region Construktor and Destructor
        /// <summary>
        /// Private so instances come only from Instance; creating one has the side effect of
        /// redirecting Console output.
        /// </summary>
        private AppConsole()
        {
            m_commandTable.Add("dump",             "Dumps loaded assembly information",                                           new CommandDelegate(Dump));
            m_commandTable.Add("GC.Collect",       "Forces a garbage collector collect cycle",                                    new CommandDelegate(RunGCCollect));
            m_commandTable.Add("GC.Use",           "Displays memory usage",                                                       new CommandDelegate(MemUse));
            m_commandTable.Add("quit",             "Ends the current application nicely",                                         new CommandDelegate(Quit));
            m_commandTable.Add("help",             "Displays this help information",                                              new CommandDelegate(Help));
            m_commandTable.Add("echo",             "echo <text to display>. Displays the given text",                             new CommandDelegate(Echo));
            m_commandTable.Add("?",                "Same as \"help\"",                                                            new CommandDelegate(Help));
            m_commandTable.Add("nop",              "No operation",                                                                new CommandDelegate(Nop));
            m_commandTable.Add("clear",            "Clears the console of all text",                                              new CommandDelegate(Clear));
            m_commandTable.Add("clearHistory",     "Clears the command history",                                                  new CommandDelegate(ClearHistory));
            m_commandTable.Add("showHistory",      "Displays the command history",                                                new CommandDelegate(ShowHistory));
            m_commandTable.Add("startOperations",  "Starts application operations if the command parameter is true. Default parameter value is true.", new CommandDelegate(StartOperations));
            m_commandTable.Add("stopOperations",   "Stops application operations",                                                new CommandDelegate(StopOperations));
            m_commandTable.Add("buffer.size",      "buffer.size <maxsize> <truncsize> sets the internal buffersize. If the buffer reaches maxsize, it is truncated to truncsize. Displays the sizes if called without parameters.", new CommandDelegate(BufferSize));
            m_commandTable.Add("buffer.save",      "buffer.save <filename>. Saves all text in the internal buffer to the given file name.", new CommandDelegate(BufferSave));
            m_commandTable.Add("buffer.clear",     "clears the buffer of all data",                                               new CommandDelegate(BufferClear));
            m_commandTable.Add("buffer.show",      "displays all data in the buffer",                                             new CommandDelegate(BufferShow));

            // The tab-completion editor gets the table itself, so it can offer completions from
            // commands that RegisterCommands adds after construction.
            m_tabCommand = new CommandTabResolve(m_commandTable);
            m_manCommand = new CommandManual();
            m_hstCommand = new CommandHistory();

            // From here on, everything written through Console, including the "<Yellow>",
            // "<Indent3>" and similar tags used throughout this class, goes through
            // m_consoleOutputStream rather than straight to the standard output.
            Console.SetOut(m_consoleOutputStream);
        }
        #endregion

        public CommandTable CommandTable
        {
            get { return m_commandTable; }
        }

        #region Accessors
        public CommandDelegate StartOperationsDelegate
        {
            get { return m_startOperationsDelegate; }
            set { m_startOperationsDelegate = value; }
        }
        public CommandDelegate StopOperationsDelegate
        {
            get { return m_stopOperationsDelegate; }
            set { m_stopOperationsDelegate = value; }
        }
        #endregion

        #region Singleton object access
        /// <summary>
        /// Takes the lock on every access, not just the first, so concurrent first calls create
        /// only one instance.
        /// </summary>
        public static AppConsole Instance
        {
            get
            {
                lock (m_LockObject)
                {
                    if (m_Instance == null)
                        m_Instance = new AppConsole();
                    return m_Instance;
                }
            }
        }
        #endregion

        #region Prosess interface
        /// <summary>
        /// Execute a series of command given by the command line
        /// The command line must be valid as pr. the rules (CommandLineParser)
        /// </summary>
        /// <param name="commandLine"></param>
        public bool ProcessCommandLine(string commandLine)
        {
            // Tells the parser which names exist and which of them require a parameter, taken from
            // bit 4 of each command's type.
            List<CommandLineParser.CommandFilter> filterList = new List<CommandLineParser.CommandFilter>();
            foreach(string commandName in m_commandTable.Keys)
            {
                var hasParameter = (m_commandTable.GetCommandType(commandName) & CommandType.RequireParameter) == CommandType.RequireParameter;
                filterList.Add(new CommandLineParser.CommandFilter(commandName, hasParameter));
            }
            CommandLineParser commandLineParser = new CommandLineParser(commandLine, filterList);
            // When the parser reports problems, the user confirms with a single key; any key other
            // than Y returns false, so the host skips MainLoop and no command runs at all.
            if(commandLineParser.Problems.Count > 0)
            {
                Console.WriteLine("Errors were detected in the command line:");
                commandLineParser.WriteToConsole();
                Console.WriteLine("Do you wish to continue, executing the correct parts of the command line(y/n)?");
                if(Console.ReadKey().Key != ConsoleKey.Y)
                    return false;
            }
            if(!commandLineParser.ContainsKey("startOperations"))
            {
                //Assume startOperations to be executed last
                commandLineParser.AddCommand(new CommandLineParser.Command("", "startOperations", "true", false, null));
            }
            // Commands run in the parser's order, each rebuilt as "name parameter" and sent
            // through the same ExecuteCommand path as typed lines.
            foreach(var command in commandLineParser.Commands)
            {
                var commandString = FindCommandName(command.CommandName);
                ExecuteCommand(commandString + " " +command.Parameter);
            }
            return true;
        }

        /// <summary>
        /// Maps a name as the parser produced it to the name stored in the table; when the table
        /// finds no match, the name is returned unchanged, so ExecuteCommand then reports it as
        /// unknown.
        /// </summary>
        string FindCommandName(string commandName)
        {
            var ret = m_commandTable.FindCommandName(commandName);
            if(ret != null)
                return ret;
            return commandName;
        }

        /// <summary>
        /// Main loop of AppConsole
        /// </summary>
        public void MainLoop()
        {
            // Undo/redo states of the line being edited, used by Ctrl+Z and Ctrl+Y; it always
            // holds at least the empty first entry, and cmdListIndex points at the state currently
            // shown.
            List<string> commandList = new List<string>();
            int cmdListIndex = 0;
            bool addNewCommand = true;
            commandList.Add("");

            // Makes Ctrl+C arrive as an ordinary key instead of ending the process; it then falls
            // through to the manual editor.
            Console.TreatControlCAsInput = true;
            Console.WriteLine("Type 'help' for help");
            Console.ForegroundColor = ConsoleColor.Green;
            // The editor that owns the line right now. Each key branch below switches it and
            // passes the current text across, so the line survives moving between typing,
            // completing and history.
            CommandBase cmdBase = m_manCommand;
            while (m_ContinueRunning)
            {
                ConsoleKeyInfo cki = Console.ReadKey(true);
                if (cki.Key == ConsoleKey.Enter)
                {
                    // Redraws and closes the input line before executing, then tells all three
                    // editors, so history stores the line and each editor starts empty; the undo
                    // list is reset to a single "".
                    cmdBase.ShowCommandAtEnter();
                    string cmd = cmdBase.CurrentCommand;
                    m_hstCommand.OnExecuteCommand(cmd);
                    m_tabCommand.OnExecuteCommand(cmd);
                    m_manCommand.OnExecuteCommand(cmd);
                    cmdBase = m_manCommand;
                    ExecuteCommand(cmd);
                    commandList.Clear();
                    commandList.Add("");
                    cmdListIndex = 0;
                }
                else if (cki.Key == ConsoleKey.Tab)
                {
                    // Entering tab mode seeds the completion filter with the text typed so far;
                    // repeated Tabs stay in tab mode and cycle through matches.
                    if (cmdBase != m_tabCommand)
                    {
                        m_tabCommand.SetFilter(cmdBase.CurrentCommand);
                        cmdBase = m_tabCommand;
                    }
                    m_tabCommand.ProcessKey(cki);
                }
                else if (cki.Key == ConsoleKey.UpArrow || cki.Key == ConsoleKey.DownArrow || cki.Key == ConsoleKey.PageUp || cki.Key == ConsoleKey.PageDown)
                {
                    // On the first arrow or page key, history saves the manual text so that
                    // stepping past the newest entry returns to it.
                    if (cmdBase != m_hstCommand)
                    {
                        cmdBase = m_hstCommand;
                        m_hstCommand.SetCurrentManualCommand(m_manCommand.CurrentCommand);
                    }
                    m_hstCommand.ProcessKey(cki);
                }
                else if (cki.Key == ConsoleKey.Escape)
                {
                    // Escape first returns from tab or history mode to the manual text, and only a
                    // second Escape clears the line.
                    if (cmdBase != m_manCommand)
                    {
                        cmdBase = m_manCommand;
                        m_manCommand.JustActivated();
                    }
                    else
                    {
                        m_manCommand.CurrentCommand = "";
                    }
                    m_manCommand.ShowCurrentCommand();
                }
                else if (cki.Modifiers == ConsoleModifiers.Control && cki.Key == ConsoleKey.Z)
                {
                    if (cmdBase != m_manCommand)
                    {
                        cmdBase = m_manCommand;
                    }
                    // Undo steps back one state without going below 0. addNewCommand is cleared so
                    // the restored text is not pushed again as a new state.
                    cmdListIndex = Math.Max(0, cmdListIndex - 1);
                    m_manCommand.CurrentCommand = commandList[cmdListIndex];
                    m_manCommand.ShowCurrentCommand();
                    addNewCommand = false;
                }
                else if (cki.Modifiers == ConsoleModifiers.Control && cki.Key == ConsoleKey.Y)
                {
                    if (cmdBase != m_manCommand)
                    {
                        cmdBase = m_manCommand;
                    }
                    // Redo steps forward, capped at the last stored state.
                    cmdListIndex = Math.Min(cmdListIndex + 1, commandList.Count - 1);
                    m_manCommand.CurrentCommand = commandList[cmdListIndex];
                    m_manCommand.ShowCurrentCommand();
                    addNewCommand = false;
                }
                else
                {
                    // Any other key edits manually; text from tab or history mode is copied in
                    // first, so a recalled line becomes editable (the setter moves the cursor to
                    // its end).
                    if (cmdBase != m_manCommand)
                    {
                        m_manCommand.CurrentCommand = cmdBase.CurrentCommand;
                        cmdBase = m_manCommand;
                    }
                    m_manCommand.ProcessKey(cki);
                }
                // After a normal key, redo states past the current index are dropped and the line
                // is pushed if it changed. Example: typing a then b gives ["", "a", "ab"]; Ctrl+Z
                // shows "a"; typing c then removes "ab" and pushes "ac".
                if (addNewCommand)
                {
                    while (commandList.Count - 1 > cmdListIndex)
                        commandList.RemoveAt(commandList.Count - 1);
                    if (commandList[cmdListIndex] != cmdBase.CurrentCommand)
                    {
                        commandList.Add(cmdBase.CurrentCommand);
                        cmdListIndex++;
                    }
                }
                addNewCommand = true;
            }
            // Runs after quit ends the loop, so the host's stop hook fires on every normal exit
            // from MainLoop.
            ExecuteCommand("stopOperations");
        }
        public void ExecuteCommand(string commandString)
        {
            // Only the first space separates name from parameters: "echo a b" runs echo with "a
            // b", and "echo" alone runs it with "".
            int spaceIndex = commandString.IndexOf(' ');
            string command, parameters = "";
            if (spaceIndex != -1)
            {
                command = commandString.Substring(0, spaceIndex);
                parameters = commandString.Substring(spaceIndex + 1);
            }
            else
            {
                command = commandString;
            }
            if (m_commandTable.ContainsKey(command))
            {
                CommandDelegate cmd = m_commandTable[command];
                // Command output is drawn in gray; the previous colour is restored afterwards,
                // even when the command threw.
                ConsoleColor ccOld = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.Gray;
                try
                {
                    cmd(parameters);
                }
                catch(Exception e)
                {
                    Console.WriteLine("Exception caught when processing command \"{0}\":", commandString);
                    // Prints the exception chain, each inner exception 3 columns deeper than the
                    // one before, e.g. outer at Indent0 and inner at Indent3.
                    int indent = 0;
                    while(e != null)
                    {
                        Console.WriteLine("<Indent" + indent.ToString() + ">" + e.Message);
                        e = e.InnerException;
                        indent += 3;
                    }
                }
                Console.ForegroundColor = ccOld;
            }
            else
            {
                // Escapes "<" as "<<>", as CommandBase does, so an unknown name such as "a<b" is
                // printed as text rather than read as a tag.
                Console.WriteLine("Error - Unknown command: " + command.Replace("<", "<<>"));
            }
        }

        public string GetOutput()
        {
            return m_consoleOutputStream.GetAndClearOutputBuffer();
        }
        #endregion

        #region Command delegates
        /// <summary>
        /// Lists each loaded assembly, coloured by name: framework names in cyan, names starting
        /// with Galbemex in green, all others in yellow.
        /// </summary>
        private void Dump(string param)
        {
            Assembly[] asmArr = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly asm in asmArr)
            {
                string asmName = asm.GetName().Name;
                string asmFile = null;
                // Location can throw for dynamically generated assemblies; the failure leaves
                // asmFile null, which selects the "(Dynamic assembly)" line below.
                try
                {
                    asmFile = asm.Location;
                }
                catch(Exception)
                {
                }
                string color = "<Yellow>";
                if (asmName == "mscorlib" || asmName == "vshost" || asmName.StartsWith("System") || asmName.StartsWith("Microsoft"))
                    color = "<Cyan>";
                if (asmName.StartsWith("Galbemex"))
                    color = "<Green>";
                Console.WriteLine(color + asmName);
                Console.WriteLine("<Indent3>Assembly version:<Indent21>{0}", asm.GetName().Version);
                if(! string.IsNullOrEmpty(asmFile))
                {
                    Console.WriteLine("<Indent3>File version:<Indent21>{0}", FileVersionInfo.GetVersionInfo(asmFile).FileVersion);
                    Console.WriteLine("<Indent3>Modified:<Indent21>{0}", new FileInfo(asmFile).LastWriteTime);
                }
                else
                {
                    Console.WriteLine("<Indent3>(Dynamic assembly)");
                }
            }
        }
        private void RunGCCollect(string param)
        {
            GC.Collect();
            // GetTotalMemory(true) waits for collection to finish before measuring, whereas GC.Use
            // passes false and reports the current figure without collecting.
            Console.WriteLine("Used memory after collection: " + GC.GetTotalMemory(true).ToString());
        }
        private void MemUse(string param)
        {
            Console.WriteLine("Used memory: " + GC.GetTotalMemory(false).ToString());
        }
        private void Quit(string param)
        {
            m_ContinueRunning = false;
        }
        private void Help(string param)
        {
            Console.WriteLine("<Wrap><White>Tab</White> / <White>Shift+Tab</White> cycles through auto-completed command names.");
            Console.WriteLine("<Wrap>Arrows <White>up</White> / <White>down</White> cycles through history of executed commands");
            Console.WriteLine();
            Console.WriteLine("<Wrap>Any commands may also be run from the command line in the format -<Yellow>CommandName</Yellow>, -<Yellow>CommandName</Yellow>:<Green>parameter</Green> or -<Yellow>CommandName</Yellow>:\"<Green>parameter</Green>\"\n");
            Console.WriteLine("<Wrap>The command \"<Yellow>StartOperations</Yellow>\" is implicitly executed after processing the command line during startup, unless \"<Yellow>StartOperations</Yellow>\" is explicitly specified.\n");
            Console.WriteLine("<Wrap>Command list: <White>Command line parameter</White>, <Cyan>Console command</Cyan>, <Yellow>Both</Yellow>");
            // Find longest command name:
            int longestCommand = 0;
            // The name column is one wider than the longest name. With only the built-in commands,
            // startOperations (15 characters) is the longest, so help texts start at indent 16.
            foreach (string command in m_commandTable.Keys)
                longestCommand = Math.Max(longestCommand, command.Length);
            longestCommand += 1;

            foreach (string command in m_commandTable.Keys)
            {
                CommandType cct = m_commandTable.GetCommandType(command);
                string cc = LookupColorCode(cct);
                string hlp = m_commandTable.GetHelpText(command);
                Console.WriteLine("<{0}>{1}</{0}><Wrap><Indent{2}>{3}", cc, command, longestCommand, hlp);
            }
        }
        /// <summary>
        /// The combined value is tested first because a command with both bits set would also pass
        /// the single-bit tests. Example: type 7 &amp; 3 == 3 gives Yellow, 5 gives White, 6 gives
        /// Cyan, and 4 alone (neither bit) gives Red.
        /// </summary>
        private string LookupColorCode(CommandType commandType)
        {
            if ((commandType & CommandType.ConsoleAndCommandLine) == CommandType.ConsoleAndCommandLine)
                return "Yellow";
            if ((commandType & CommandType.CommandLine) == CommandType.CommandLine)
                return "White";
            if ((commandType & CommandType.ConsoleCommand) == CommandType.ConsoleCommand)
                return "Cyan";
            return "Red";
        }

        private void Clear(string param)
        {
            Console.Clear();
        }
        private void ClearHistory(string param)
        {
            m_hstCommand.Clear();
        }
        private void ShowHistory(string param)
        {
            m_hstCommand.Show();
        }
        private void Nop(string param)
        {
        }
        private void BufferSize(string param)
        {
            // Takes every run of digits anywhere in the parameter, so separators and other text
            // are ignored: "5000, 3000" gives two values.
            Regex r = new Regex(@"\d+");
            MatchCollection mc = r.Matches(param);
            int maxsize = m_consoleOutputStream.BufferMaxSize;
            int truncsize = m_consoleOutputStream.BufferTruncSize;
            string setInfo = "changed to";
            // Example: one value 1000 sets truncsize to 1000 / 3 * 2 = 666, using integer
            // division. Three or more values leave both sizes as they were. A digit run too large
            // for int makes int.Parse throw, and ExecuteCommand reports the error.
            switch (mc.Count)
            {
                case 0:
                    setInfo = "is";
                    break;
                case 1: // maxsize
                    maxsize = int.Parse(mc[0].Value);
                    truncsize = maxsize / 3 * 2;
                    break;
                case 2: // maxsize + truncsize
                    maxsize = int.Parse(mc[0].Value);
                    truncsize = int.Parse(mc[1].Value);
                    break;
                default:
                    setInfo = "remains";
                    Console.WriteLine("Wrong number of parameters!");
                    break;
            }
            // Written back in every case, including the report-only cases, where the values are
            // the current ones unchanged.
            m_consoleOutputStream.BufferTruncSize = truncsize;
            m_consoleOutputStream.BufferMaxSize = maxsize;
            Console.WriteLine("<White>Buffer max size {2}: <Yellow>{0}</Yellow> Buffer trunc size {2}: <Yellow>{1}", m_consoleOutputStream.BufferMaxSize, m_consoleOutputStream.BufferTruncSize, setInfo);
            // Usage is buffer length as a percentage of max size, e.g. 500 characters of 2000
            // shows 25%.
            Console.WriteLine("<White>Current buffer usage: <Green>{0} ({1:##0.##}%)", m_consoleOutputStream.Buffer.Length, m_consoleOutputStream.Buffer.Length * 100.0f / (float)m_consoleOutputStream.BufferMaxSize);
        }
        private void BufferSave(string param)
        {
            // The parameter is used directly as the file path; an empty or invalid path throws,
            // and ExecuteCommand reports it.
            using (StreamWriter sw = new StreamWriter(param))
            {
                sw.Write(m_consoleOutputStream.Buffer.ToString());
                sw.Close();
            }
            Console.WriteLine("Buffer contents written to file {0}", param);
        }
        private void BufferClear(string param)
        {
            m_consoleOutputStream.ClearBuffer();
            Console.WriteLine("Buffer contents cleared");
        }
        private void BufferShow(string param)
        {
            // Writes without storing, so showing the buffer does not append a second copy of it to
            // the buffer.
            m_consoleOutputStream.WriteWithoutStoring(m_consoleOutputStream.Buffer.ToString());
        }

        /// <summary>
        /// Stops any running AutoEcho thread, which exits after its current wait.
        /// </summary>
        private void NoAutoEcho(string param)
        {
            m_autoEchoEvent.Set();
        }
        /// <summary>
        /// Expects "&lt;milliseconds&gt; &lt;text&gt;"; "500 hi" prints "hi" every 500 ms until
        /// NoAutoEcho. A parameter without the leading number leaves group 1 empty, so int.Parse
        /// throws.
        /// </summary>
        private void AutoEcho(string param)
        {
            // Cleared first so that a Set left over from an earlier stop does not end the new
            // thread after its first line.
            m_autoEchoEvent.Reset();
            Regex rx = new Regex(@"(\d+) (.*)");
            Match mc = rx.Match(param);
            int ms = int.Parse(mc.Groups[1].Value);
            string echo = mc.Groups[2].Value;
            // The thread prints once before each wait, and WaitOne returning true (the event was
            // set) ends it.
            new System.Threading.Thread(()=>
                {
                    bool stlooping = true;
                    while(stlooping)
                    {
                        Console.WriteLine(echo);
                        if (m_autoEchoEvent.WaitOne(ms, false)) stlooping = false;
                    }
                }).Start();
        }
        private void Echo(string param)
        {
            Console.WriteLine(param);
        }

        private void StartOperations(string param)
        {
            Console.ForegroundColor = ConsoleColor.Green;
            bool doStartOperations = true;
            // An empty parameter means true; "false" skips the hook, and a value bool.Parse cannot
            // read throws, which ExecuteCommand reports.
            if (! string.IsNullOrEmpty(param))
                doStartOperations = bool.Parse(param);
            // The hook is always called with null, whatever parameter the command got.
            if (doStartOperations && m_startOperationsDelegate != null)
                m_startOperationsDelegate(null);
        }
        private void StopOperations(string param)
        {
            // Switches output to cyan before the host hook runs, so shutdown messages written by
            // the hook appear in that colour.
            Console.ForegroundColor = ConsoleColor.Cyan;
            if (m_stopOperationsDelegate != null)
                m_stopOperationsDelegate(null);
        }
        #endregion
    }
}
