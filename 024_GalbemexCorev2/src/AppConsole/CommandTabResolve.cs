using System;
using System.Collections.Generic;
using static Galbemex.Core.v2.AppConsole.AppConsole;

namespace Galbemex.Core.v2.AppConsole
{
	// Handles the tab resolve mode change in the command writing.
	class CommandTabResolve : CommandBase
	{
		// The command table.
		CommandTable m_commandTable;

		// The filtered commands.
		List<string> m_filteredCommands;

		// Position of the command found by tab resolve.
		int m_commandPos = 0;

		// The filter used for tab resolve.
		string m_commandFilter;

		// List of commands cached so we don't have to recalc available commands every time Tab is hit.
		List<string> m_autoCompleteCommands;


		//----------------------------------------
		// Constructor
		public CommandTabResolve(CommandTable commandTable)
		{
			m_commandTable = commandTable;
			// Adding a command invalidates the cache, so new commands appear on the next
			// SetFilter.
			m_commandTable.CommandAdded += new EventHandler(m_commandTable_CommandAdded);

			FindAutoCompleteCommands();
		}


		//----------------------------------------
		// Invalidate the cache of commands.
		void m_commandTable_CommandAdded(object sender, EventArgs e)
		{
			m_autoCompleteCommands = null;
		}


		//----------------------------------------
		// Find a new cache of commands and store it in the m_autoCompleteCommands list
		void FindAutoCompleteCommands()
		{
			m_autoCompleteCommands = new List<string>();

			//	Find available auto complete command
			foreach (string key in m_commandTable.Keys)
			{
				// Only commands whose type contains the ConsoleCommand flag can be cycled by Tab.
				if ((m_commandTable.GetCommandType(key) & CommandType.ConsoleCommand) == CommandType.ConsoleCommand)
				{
					m_autoCompleteCommands.Add(key);
				}
			}
		}


		//----------------------------------------
		/// <summary>
		/// Handle the keyboard input from the user.
		/// </summary>
		public override void ProcessKey(ConsoleKeyInfo keyInfo)
		{
			if ((keyInfo.Modifiers & ConsoleModifiers.Shift) == ConsoleModifiers.Shift)
			{
				// Position -1 shows the typed filter itself, so cycling passes through it. With 3
				// matches, going forward gives 0, 1, 2, -1, 0.
				m_commandPos--;
				if (m_commandPos < -1)
				{
					// Stepping back from -1 wraps to the last match.
					m_commandPos = m_filteredCommands.Count - 1;
				}
			}
			else
			{
				m_commandPos++;
				if (m_commandPos >= m_filteredCommands.Count)
				{
					m_commandPos = -1;
				}
			}

			ShowCurrentCommand();
		}


		#region overrides

		//----------------------------------------
		// Show the current command and place the cursor correctly.
		public override void ShowCurrentCommand()
		{
			if (m_filteredCommands.Count == 0)
			{
				// Red signals that nothing matches the filter.
				ShowCommand(m_commandFilter, ConsoleColor.Red, -1);
			}
			else
			{
				if (m_commandPos == -1)
				{
					ShowCommand(m_commandFilter, ConsoleColor.Green, -1);
				}
				else
				{
					ShowCommand(m_filteredCommands[m_commandPos], ConsoleColor.Cyan, -1);
				}
			}
		}
		#endregion

		//----------------------------------------
		// Used externally to set the filter that defines what commands that are selectable
		// via tab. A filter of "" shows all commands for example.
		internal void SetFilter(string filter)
		{
			m_filteredCommands = FindCommands(filter);
			m_commandFilter = filter;
			m_commandPos = -1;
		}


		//----------------------------------------
		// Internal method to find all commands that lies within a specific filter range.
		List<string> FindCommands(string enteredCmnd)
		{
			if (m_autoCompleteCommands == null)
			{
				FindAutoCompleteCommands();
			}

			List<string> commands = m_autoCompleteCommands;

			// Check if first command has been entered and resolve possible special auto complete delegates
			string autoCompleteText = enteredCmnd;
			string parentCommand = "";
			string parentCommandParameters = "";
			// The text before the first space is taken as the command. Only a known command with a
			// completer gets parameter completion.
			int spacePos = enteredCmnd.IndexOf(' ');
			if (spacePos != -1)
			{
				// Command exist, now find if a special method has been set for tab resolve
				parentCommand = enteredCmnd.Substring(0, spacePos);
				parentCommand = m_commandTable.FindCommandName(parentCommand);
				if (parentCommand != null)
				{
					AutoCompleteOptionsDelegate controlDelegate = m_commandTable.GetAutoCompleteDelegate(parentCommand);

					if (controlDelegate != null)
					{
						// All but the last word become the earlier parameters, and the last word
						// becomes the prefix. For "set speed fa", the parameters are "speed" and
						// the prefix is "fa".
						autoCompleteText = enteredCmnd.Substring(spacePos + 1);
						int lastSpacePos = autoCompleteText.LastIndexOf(' ');
						if (lastSpacePos != -1)
						{
							parentCommandParameters = autoCompleteText.Substring(0, lastSpacePos);
							if (lastSpacePos < autoCompleteText.Length)
							{
								autoCompleteText = autoCompleteText.Substring(lastSpacePos + 1);
							}
							else
							{
								autoCompleteText = "";
							}
						}

						commands = controlDelegate(parentCommand, parentCommandParameters, autoCompleteText) ?? new List<string>();
					}
				}
			}

			// Compare the found commands with the entered command trying to filter out possible matches.
			autoCompleteText = autoCompleteText.ToLower();
			List<string> filteredCommands = new List<string>();
			foreach (string fullCmndName in commands)
			{
				string fullCmndNameLower = fullCmndName.ToLower();
				// The comparison ignores case, and an empty prefix matches every entry.
				if (fullCmndNameLower == autoCompleteText || fullCmndNameLower.StartsWith(autoCompleteText))
				{
					string potentialFilteredCommand = "";

					// The full line is rebuilt from the command and the earlier parameters, so a
					// chosen entry replaces the whole typed line.
					potentialFilteredCommand = AddStringWithSpace(potentialFilteredCommand, parentCommand);
					potentialFilteredCommand = AddStringWithSpace(potentialFilteredCommand, parentCommandParameters);
					potentialFilteredCommand += fullCmndName;

					filteredCommands.Add(potentialFilteredCommand);
				}
			}

			return filteredCommands;
		}


		//----------------------------------------
		// Internal helper method to insert a space between strings
		private static string AddStringWithSpace(string text, string stringToAdd)
		{
			// A space follows only a non-empty part. For example, "" plus "set" gives "set ", and
			// "set " plus "" stays "set ".
			text += stringToAdd;
			if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(stringToAdd))
			{
				text += " ";
			}

			return text;
		}
	}
}
