using System;
using System.Collections.Generic;
using static Galbemex.Core.v2.AppConsole.AppConsole;

namespace Galbemex.Core.v2.AppConsole
{
	/// <summary>
	/// A command table that provides method to add commands and their executing command delegate. This table is used
	/// by the console to handle added commands. The table extends the Dictionary to help get rid of the name issue
	/// between upper and lower case characters.
	/// </summary>
    public class CommandTable : Dictionary<string, CommandDelegate>
	{
        /// <summary>
        /// The delegate used as default if a command is added not passing a delegate for auto complete
        /// </summary>
        private AutoCompleteOptionsDelegate m_autoCompleteListDelegate;



		/// <summary>
		/// The help text for each command on the form (given command name, help text)
		/// </summary>
		Dictionary<string, string> m_helpTexts = new Dictionary<string, string>();

		/// <summary>
		/// The command type for each command on the form (command name, command type)
		/// </summary>
		Dictionary<string, CommandType> m_commandTypes = new Dictionary<string, CommandType>();

        /// <summary>
        /// The auto complete delegates
        /// </summary>
        Dictionary<string, AutoCompleteOptionsDelegate> m_autoCompleteDelegates = new Dictionary<string, AutoCompleteOptionsDelegate>();

		/// <summary>
		/// These are the possible parameter lines for each command. Only
		/// SimpleAutoCompleteOptionsHandler reads them.
		/// </summary>
		Dictionary<string, List<string>> m_autoCompleteList = new Dictionary<string, List<string>>();


        /// <summary>
        /// The event to notify subscribers if a command table has been changed, i.e. a command has been added
        /// </summary>
        public event EventHandler CommandAdded;



		public CommandTable() : base()
		{
			// The default completer is bound to this instance, so it reads this table's parameter
			// lists.
			m_autoCompleteListDelegate = new AutoCompleteOptionsDelegate(SimpleAutoCompleteOptionsHandler);
		}


        public void Add(string command, CommandDelegate commandDelegate)
        {
			// The help text here is empty, not null. GetHelpText therefore returns "" rather than
			// the placeholder.
			Add(command, "", CommandType.ConsoleAndCommandLine, commandDelegate, null, null);
        }


        public void Add(string command, string helpText, CommandDelegate commandDelegate)
        {
			Add(command, helpText, CommandType.ConsoleAndCommandLine, commandDelegate, null, null);
        }


		public void Add(string command, string helpText, CommandType commandType, CommandDelegate commandDelegate)
		{
			Add(command, helpText, commandType, commandDelegate, null, null);
		}


		public void Add(string command, string helpText, CommandType commandType, CommandDelegate commandDelegate, List<string> possibleParameters)
		{
			// Only this overload attaches the default completer. The overloads without a delegate
			// register none, so Tab gives no parameter completion for those commands.
			Add(command, helpText, commandType, commandDelegate, m_autoCompleteListDelegate, possibleParameters);
		}

		/// <summary>
		/// Adds a command to the command table along with help text, command type, command delegate and auto complete delegate.<br/>
		/// Use this method to set a special auto complete delegate.
		/// </summary>
		/// <param name="command">The command</param>
		/// <param name="helpText">The help text shown when the 'help' command has been input.</param>
		/// <param name="commandType">When should the command be used. Command line, in console or both.</param>
		/// <param name="commandDelegate">The delegate handling the execution of the command when input in the console.</param>
		/// <param name="autoCompleteDelegate">The delegate used to get a list of possible commands to show when pressing tab during writing of a new command.</param>
		public void Add(string command, string helpText, CommandType commandType, CommandDelegate commandDelegate, AutoCompleteOptionsDelegate autoCompleteDelegate)
		{
			Add(command, helpText, commandType, commandDelegate, autoCompleteDelegate, null);
		}


		/// <summary>
		/// Adds a command to the command table along with help text, command type, command delegate, auto complete delegate and a list
		/// of possible parameters that can easily be shown when pressing tab while enter a command. The list of possible parameters is
		/// only used by the default auto complete delegate.
		/// </summary>
		/// <param name="command">The command</param>
		/// <param name="helpText">The help text shown when the 'help' command has been input.</param>
		/// <param name="commandType">When should the command be used. Command line, in console or both.</param>
		/// <param name="commandDelegate">The delegate handling the execution of the command when input in the console.</param>
		/// <param name="autoCompleteDelegate">The delegate used to get a list of possible commands to show when pressing tab during writing of a new command.</param>
		/// <param name="possibleParameters">A list of possible parameters used to simplify auto completion of commands when pressing tab during writing of a new
		/// command line. These are only used by the default auto complete delegate.</param>
		private void Add(string command, string helpText, CommandType commandType, CommandDelegate commandDelegate, AutoCompleteOptionsDelegate autoCompleteDelegate, List<string> possibleParameters)
		{
			// Dictionary.Add throws on a duplicate name before any side table is touched. Keys are
			// case-sensitive, so names differing only in case are both stored.
			base.Add(command, commandDelegate);

			m_commandTypes.Add(command, commandType);

            // A null help text stores no entry, and GetHelpText then returns the placeholder.
            if (helpText != null)
            {
                m_helpTexts.Add(command, helpText);
            }

			if (autoCompleteDelegate != null)
			{
				m_autoCompleteDelegates.Add(command, autoCompleteDelegate);
			}

			if (possibleParameters != null)
			{
				m_autoCompleteList.Add(command, possibleParameters);
			}

            // Subscribers such as CommandTabResolve drop their cached command list here.
            if (CommandAdded != null)
            {
                CommandAdded(this, EventArgs.Empty);
            }
		}



        /// <summary>
        /// Handles the filtering of possible commands for a command with the basic handling that will find the
        /// first token that doesn't have a common start.
        /// </summary>
        /// <param name="command">The command for which we want to auto complete the parameters. The command is an already existing command.</param>
        /// <param name="parametersSoFar">The parameters that has entered so far.</param>
        /// <param name="autoCompleteText">The parameter to auto complete.</param>
        /// <returns>The list of possible commands to auto complete</returns>
        private List<string> SimpleAutoCompleteOptionsHandler(string command, string parametersSoFar, string autoCompleteText)
		{
			List<string> possibleParameters = new List<string>();

			if (m_autoCompleteList.ContainsKey(command))
			{
				List<string> autoCompleteList = m_autoCompleteList[command];
				if (autoCompleteList != null)
				{
					// Prefix matching ignores case.
					string currentCommandFilterLower = parametersSoFar.ToLower();

					foreach (string possibleParameter in autoCompleteList)
					{
						// Each entry is a whole parameter line, and only the next word after the
						// typed part is offered. For the entry "speed fast" with "speed" typed,
						// the remainder " fast" becomes "fast".
						if (string.IsNullOrEmpty(parametersSoFar) || possibleParameter.ToLower().StartsWith(currentCommandFilterLower))
						{
							// The cut is made by length, so the entry's own casing is kept.
							string possibleMatchingText = possibleParameter.Substring(parametersSoFar.Length);

							if (possibleMatchingText.StartsWith(" "))
							{
								possibleMatchingText = possibleMatchingText.Substring(1);
							}

							int spacePos = possibleMatchingText.IndexOf(' ');
							if (spacePos >= 0)
							{
								// Entries that share a next word yield that word only once.
								AddUniqueSting(possibleParameters, possibleMatchingText.Substring(0, spacePos));
							}
							else
							{
								AddUniqueSting(possibleParameters, possibleMatchingText);
							}
						}
					}
				}
			}

			return possibleParameters;
		}


        /// <summary>
        /// Adds the command to the list of filtered commands if not already there.
        /// </summary>
        private static void AddUniqueSting(List<string> filteredCommands, string autoText)
        {
            if (!filteredCommands.Contains(autoText))
            {
                filteredCommands.Add(autoText);
            }
        }


		/// <summary>
		/// Gets the help text for a specific command.
		/// </summary>
		/// <param name="command">The command to get the help text for.</param>
		/// <returns>The help text for the specified command.</returns>
		public string GetHelpText(string command)
		{
			if (m_helpTexts.ContainsKey(command))
			{
				if (m_helpTexts[command] != null)
					return m_helpTexts[command];
			}

			return "<Help text not set>";
		}


		/// <summary>
		/// Gets the command type for the specified command.
		/// </summary>
		/// <param name="command">The command to get the command type for.</param>
		/// <returns>The command type for the specified command.</returns>
		public CommandType GetCommandType(string command)
		{
			if (m_commandTypes.ContainsKey(command))
			{
				return m_commandTypes[command];
			}

			// An unknown command is treated as usable in both console and command line.
			return CommandType.ConsoleAndCommandLine;
		}


        /// <summary>
        /// Gets the auto complete delegate for the specified command
        /// </summary>
        public AutoCompleteOptionsDelegate GetAutoCompleteDelegate(string command)
        {
            if (m_autoCompleteDelegates.ContainsKey(command))
            {
                return m_autoCompleteDelegates[command];
            }

            return null;
        }

        #region command name matching

        //------------------------------------------------------------
        /// <summary>
        /// Find a command name ignoring upper/lower case.
        /// </summary>
        public string FindCommandName(string commandName)
        {
            // An exact, case-sensitive match is tried first. Otherwise a linear scan returns the
            // first key equal ignoring case, in dictionary order.
            if (ContainsKey(commandName))
            {
                return commandName;
            }
            else
            {
                string commandNameLower = commandName.ToLower();
                foreach (string key in Keys)
                {
                    if (commandNameLower == key.ToLower())
                    {
                        return key;
                    }
                }
            }

            // No matching command name
            return null;
        }

        #endregion
    }
}
