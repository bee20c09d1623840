namespace Galbemex.Core.v2.Text
{
    using System;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;
    /// <summary>
    /// Parses a command line into commands and their parameters.
    /// </summary>
    public class CommandLineParser : Dictionary<string, string>
    {
        #region Public classes
        /// <summary>
        /// Represent a command given at command line.
        /// Use CommandLineParser to get a list of all
        /// commands given on the command line.
        /// </summary>
        public class Command
        {
            string m_commandName;
            string m_parameter;
            bool m_problem;
            string m_problemDescription;
            /// <summary>
            /// Either "-" or "/" from parsing, or "" for an unparseable fragment.
            /// </summary>
            string m_commandMarker;

            /// <summary>Construct a Command</summary>
            /// <param name="commandMarker">The marker used to detect a command</param>
            /// <param name="commandName">The name of the command</param>
            /// <param name="commandParameter">The command's parameter. May be null.</param>
            /// <param name="problem">Indicates if there are problems with this command</param>
            /// <param name="problemDescription">
            /// Description of the problem. May be null if problem is false.
            /// </param>
            public Command(
                string commandMarker,
                string commandName,
                string commandParameter,
                bool problem,
                string problemDescription)
            {
                m_commandMarker = commandMarker;
                m_commandName = commandName;
                m_parameter = commandParameter;
                m_problem = problem;
                m_problemDescription = problemDescription;
            }

            /// <summary>Get or set the CommandMarker. the default is '/'</summary>
            public string CommandMarker
            {
                get { return m_commandMarker; }
                set { m_commandMarker = value; }
            }

            /// <summary>Get or set the command name</summary>
            public string CommandName
            {
                get { return m_commandName; }
                set { m_commandName = value; }
            }

            /// <summary>Get or set the parameter for this command</summary>
            public string Parameter
            {
                get { return m_parameter; }
                set { m_parameter = value; }
            }

            /// <summary>Get or set the problem flag</summary>
            public bool Problem
            {
                get { return m_problem; }
                set { m_problem = value; }
            }

            /// <summary>Get or set the problem description</summary>
            public string ProblemDescription
            {
                get { return m_problemDescription; }
                set { m_problemDescription = value; }
            }
        }

        /// <summary>
        /// A filter with constraints about what commands the parser will consider as OK
        /// </summary>
        public class CommandFilter
        {
            string m_commandName;
            bool m_mustHaveParameter;

            /// <summary>Construct a command filter</summary>
            /// <param name="commandName">Name of allowed command</param>
            /// <param name="mustHaveParameter">if command requires a parameter or not</param>
            public CommandFilter(string commandName, bool mustHaveParameter)
            {
                m_commandName = commandName;
                m_mustHaveParameter = mustHaveParameter;
            }

            /// <summary>Gain or set the name of the distinguished command</summary>
            public string CommandName
            {
                get { return m_commandName; }
                set { m_commandName = value; }
            }

            /// <summary>Gain or set if command requires a parameter</summary>
            public bool MustHaveParameter
            {
                get { return m_mustHaveParameter; }
                set { m_mustHaveParameter = value; }
            }
        }
        #endregion

        /// <summary>
        /// Applied to filter matching and to the dictionary overrides below.
        /// </summary>
        bool m_ignoreCase;
        bool m_allowNonExistantCommands;

        #region ctor:s
        /// <summary>
        /// Construct a command line, ignoring case and does not check
        /// for illegal commands
        /// </summary>
        /// <param name="commandLine">A command line</param>
        public CommandLineParser(string commandLine) :
            this(commandLine, true, true)
        { }

        /// <summary>
        /// Construct a command line, ignoring case.
        /// </summary>
        /// <param name="commandLine">A command line</param>
        /// <param name="allowedCommands">
        /// List of commands not considered as a 'problem'.
        /// If this parameter is null, all commands are permitted.
        /// <see cref="CommandFilter"/>
        /// </param>
        public CommandLineParser(string commandLine, List<CommandFilter> allowedCommands) :
            this(commandLine, true, true, allowedCommands)
        { }

        /// <summary>
        /// Construct a command line.
        /// </summary>
        /// <param name="commandLine">A command line</param>
        /// <param name="ignoreCase">Case sensitivity flag</param>
        /// <param name="allowNonExistantCommands">
        /// false means a warning about a command is false no such command exists.
        /// true all commands are allowed</param>
        public CommandLineParser(string commandLine, bool ignoreCase, bool allowNonExistantCommands) :
            this(commandLine, ignoreCase, allowNonExistantCommands, null)
        { }

        /// <summary>
        /// Keeps every element in input order, problems included; the dictionary holds only
        /// accepted commands.
        /// </summary>
        List<Command> m_commandLineElements = new List<Command>();
        List<Command> m_problems = null;
        List<Command> m_okCommands = null;

        /// <summary>
        /// Construct a command line.
        /// </summary>
        /// <param name="commandLine">A command line</param>
        /// <param name="ignoreCase">Case sensitivity flag</param>
        /// <param name="allowNonExistantCommands">
        /// false means a warning about a command is false no such command exists.
        /// true all commands are allowed
        /// </param>
        /// <param name="allowedCommands">
        /// List of commands not considered as a 'problem'
        /// <see cref="CommandFilter"/>
        /// </param>
        public CommandLineParser(
            string commandLine,
            bool ignoreCase,
            bool allowNonExistantCommands,
            List<CommandFilter> allowedCommands)
        {
            this.m_ignoreCase = ignoreCase;
            this.m_allowNonExistantCommands = allowNonExistantCommands;
            // Drops the first token, either a bare word or a quoted path, which is taken to be the
            // program name. Example: "app.exe /a:1" gives "/a:1".
            Regex arglist = new Regex(@"(?<=(^[^"" ]+ )|(^""[^""]+"")).*$");
            string args = arglist.Match(commandLine).Value;
            // Group 1 is the marker, group 2 the name up to ':' / space / quote, and group 3 the
            // optional value, bare or quoted with its quotes kept. Example: "/out:\"a b\"" gives
            // name "out" and value "\"a b\"".
            Regex inputArgs = new Regex(@"([-/])([^: ""]+)(?::)?((([^ ""]+)|(""[^""]*"")))?");

            int expectedStart = 0;
            foreach (Match m in inputArgs.Matches(args))
            {
                string commandMarker = m.Groups[1].Value;
                string commandName = m.Groups[2].Value;
                string parameter = (m.Groups[3].Success) ? m.Groups[3].Value : null;

                // The text between the previous match and this one becomes an "incorrect format"
                // problem unless it is only whitespace.
                string unMatched = args.Substring(Math.Min(expectedStart, m.Index), Math.Max(0, m.Index - expectedStart));
                AddUnMatched(expectedStart, unMatched);

                // The +1 skips the separator expected after each match. If the match ends the
                // string, expectedStart goes past Length, which the check after the loop handles.
                expectedStart = m.Index + m.Length + 1;

                string errorMessage;
                if (IsAllowed(commandName, parameter, allowedCommands, out errorMessage))
                {
                    AddCommand(new Command(commandMarker, commandName, parameter, false, null));
                }
                else
                {
                    AddCommand(new Command(commandMarker, commandName, parameter, true, errorMessage));
                }
            }

            // Catches trailing text after the last match.
            if (expectedStart < args.Length) // Still a slice of not analysed data ?
            {
                string unMatched = args.Substring(expectedStart, args.Length - expectedStart);
                AddUnMatched(expectedStart, unMatched);
            }
        }

        private bool IsAllowed(
            string commandName,
            string parameter,
            List<CommandFilter> allowedCommands,
            out string errorMessage)
        {
            errorMessage = "OK";
            // A null filter list means every command name is accepted.
            if (allowedCommands == null)
                return true;
            string commandNameToLower = commandName.ToLower();
            foreach (CommandFilter f in allowedCommands)
            {
                // An exact match always succeeds; lowercase comparison applies only when
                // ignoreCase is set.
                if ((f.CommandName == commandName) ||
                    (m_ignoreCase && f.CommandName.ToLower() == commandNameToLower))
                {
                    // An empty parameter counts as missing when the filter requires one.
                    if (!f.MustHaveParameter || !string.IsNullOrEmpty(parameter))
                    {
                        return true;
                    }
                    errorMessage = "The command must have a parameter";
                    return false;
                }
            }
            errorMessage = "unsupported command";
            return false;
        }

        private void AddUnMatched(int expectedMatchStart, string unMatched)
        {
            // Whitespace-only gaps between commands are not treated as problems.
            if (!string.IsNullOrEmpty(unMatched.Trim()))
            {
                AddCommand(new Command("", unMatched, null, true, "incorrect format"));
            }
        }
        #endregion

        #region Public functions
        /// <summary>
        /// Get all problems detected
        /// </summary>
        public List<Command> Problems
        {
            // Cached until AddCommand clears the cache.
            get
            {
                if (m_problems == null)
                {
                    m_problems = FilterCommands(true);
                }
                return m_problems;
            }
        }

        /// <summary>
        /// Get all commands detected
        /// </summary>
        public List<Command> Commands
        {
            get
            {
                if (m_okCommands == null)
                {
                    m_okCommands = FilterCommands(false);
                }
                return m_okCommands;
            }
        }

        private List<Command> FilterCommands(bool problems)
        {
            List<Command> result = new List<Command>();
            foreach (Command c in m_commandLineElements)
            {
                if (c.Problem == problems)
                {
                    result.Add(c);
                }
            }
            return result;
        }

        /// <summary>
        /// Indicates if a key exists in the command line.
        /// This respects the ignore case flag
        /// </summary>
        /// <param name="key">A command name (without a marker)</param>
        /// <returns>The result</returns>
        public bool NoCaseContainsKey(string key)
        {
            return (FindCasedKey(key) != null);
        }

        /// <summary>
        /// Insensitive case access into the Dictionary.
        /// This respects the ignore case flag
        /// </summary>
        /// <param name="key">A command name (without a marker)</param>
        /// <returns>The result</returns>
        public string NoCaseGetValue(string key)
        {
            string caseCorectKey = FindCasedKey(key);
            if (caseCorectKey != null)
            {
                // Uses base[] so it does not go back through the overridden indexer.
                return base[caseCorectKey];
            }
            else if (m_allowNonExistantCommands)
            {
                return null;
            }
            // With allowNonExistantCommands false, an unknown key throws KeyNotFoundException from
            // the base dictionary.
            return base[key];
        }

        /// <summary>
        /// Case-insensitive linear scan that returns the key as it is stored, or null when no key
        /// matches.
        /// </summary>
        private string FindCasedKey(string key)
        {
            // Lowercasing uses the current culture.
            string keyToLower = key.ToLower();
            foreach (string k in Keys)
            {
                if (k.ToLower() == keyToLower)
                    return k;
            }
            return null;
        }

        /// <summary>
        /// Dictionary index access by command name
        /// </summary>
        public new string this[string key]
        {
            get
            {
                if (m_ignoreCase)
                {
                    return NoCaseGetValue(key);
                }
                return base[key];
            }
            set
            {
                // If no stored key matches, correctCasedKey is null and the base setter throws;
                // the callers here check ContainsKey first.
                string correctCasedKey = FindCasedKey(key);
                base[correctCasedKey] = value;
            }
        }

        /// <summary>
        /// Indicate if key exists or not
        /// </summary>
        public new bool ContainsKey(string key)
        {
            if (m_ignoreCase)
            {
                return NoCaseContainsKey(key);
            }
            return base.ContainsKey(key);
        }

        /// <summary>
        /// Add a command (row) in the CommandLine
        /// </summary>
        /// <param name="command">The command to add</param>
        public void AddCommand(Command command)
        {
            // Clears both cached views so they pick up the new element.
            m_okCommands = null;
            m_problems = null;
            if (!command.Problem)
            {
                // A repeated command keeps its first key casing, and the last value given wins.
                if (ContainsKey(command.CommandName))
                {
                    this[command.CommandName] = command.Parameter;
                }
                else
                {
                    Add(command.CommandName, command.Parameter);
                }
            }
            // Problems are added only here, never to the dictionary.
            m_commandLineElements.Add(command);
        }

        /// <summary>
        /// Write the commands to console
        /// </summary>
        public void WriteToConsole()
        {
            ConsoleColor oldColor = System.Console.ForegroundColor;
            foreach (Command c in m_commandLineElements)
            {
                if (c.Problem)
                {
                    System.Console.ForegroundColor = ConsoleColor.Red;
                }
                else
                {
                    System.Console.ForegroundColor = ConsoleColor.Green;
                }
                // Puts a space between items only when the cursor is not at the start of a line.
                if (System.Console.CursorLeft != 0)
                {
                    System.Console.Write(" ");
                }
                System.Console.Write("{0}{1}", c.CommandMarker, c.CommandName);
                if (c.Parameter != null)
                {
                    System.Console.Write(":{0}", c.Parameter);
                }
            }
            System.Console.WriteLine("");
            // A second pass prints each problem on its own line with its description.
            foreach (Command c in m_commandLineElements)
            {
                if (c.Problem)
                {
                    System.Console.ForegroundColor = ConsoleColor.Red;
                    System.Console.Write("{0}{1}", c.CommandMarker, c.CommandName);
                    if (c.Parameter != null)
                    {
                        System.Console.Write(":{0}", c.Parameter);
                    }
                    System.Console.ForegroundColor = ConsoleColor.Yellow;
                    System.Console.WriteLine(" -> {0}", c.ProblemDescription);
                }
            }
            // Restores the caller's console colour.
            System.Console.ForegroundColor = oldColor;
        }
        #endregion
    }
}
