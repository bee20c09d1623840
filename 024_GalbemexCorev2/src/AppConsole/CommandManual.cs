/*
 * Implements a free-form line editor for console commands. ProcessKey turns each key press into an
 * edit of m_currentCommand, a cursor move or a selection change, then redraws through
 * ShowCurrentCommand. The selection is the range between m_markStartPos and the cursor, with -1
 * meaning no selection. Shift with a move key sets the mark through SetMarkStart, and the cut,
 * delete and paste paths split the command on that range. The nested ClipboardHandler calls user32
 * and kernel32 to move Unicode text to and from the Windows clipboard.
 */
using System;
using System.Runtime.InteropServices;

namespace Galbemex.Core.v2.AppConsole
{
	// A command mode that let the user write a command just like he was writing text in Notepad.
	// The user can paste strings from the clip board. Mark and scroll text around, just like in Notepad.
	class CommandManual : CommandBase
	{
		/// <summary>
		/// When true, the next ShowCurrentCommand puts the cursor at the end of the command and
		/// then clears the flag. Every move key clears it first, so the position chosen by the user
		/// is kept.
		/// </summary>
		bool m_setCursorPosToEnd = true;
		bool m_overwriteMode = false;
		/// <summary>
		/// Read once when the instance is created. Overwrite mode shows three times this size, and
		/// leaving overwrite mode restores it.
		/// </summary>
		int m_normalCursorSize = Console.CursorSize;

		/// <summary>
		/// Selection anchor as a character index in the command, or -1 for no selection. The
		/// selected range runs from the lesser of anchor and cursor to the greater.
		/// </summary>
		int m_markStartPos = -1;

		ClipboardHandler m_clipboardHandler = new ClipboardHandler();

		//----------------------------------------
		public override void ProcessKey(ConsoleKeyInfo keyInfo)
		{
			// Ctrl combinations handle copy, paste, cut and word-wise moves. Any other Ctrl key
			// only leads to the redraw at the end.
			if ((keyInfo.Modifiers & ConsoleModifiers.Control) == ConsoleModifiers.Control)
			{
				switch (keyInfo.Key)
				{
					case ConsoleKey.Insert:
					case ConsoleKey.C:
						CopyToClipboard();
						break;

					case ConsoleKey.V:
						PasteFromClipBoard();
						break;

					case ConsoleKey.X:
						CopyToClipboard();
						DeleteSelectedText();
						break;

					case ConsoleKey.LeftArrow:
						SetMarkStart(keyInfo);
						m_setCursorPosToEnd = false;
						if (CursorPosInCommand > 1)
						{
							// The search starts two characters before the cursor, so a separator
							// right before the cursor is skipped. For "get foo.bar" with the
							// cursor at 11, the search from index 9 finds '.' at 7, so the cursor
							// moves to 8. When no separator is found, -1 + 1 gives 0.
							int x = m_currentCommand.LastIndexOfAny(new char[] { ' ', '.', '-' }, CursorPosInCommand - 2) + 1;
							x = Math.Max(x, 0);
							CursorPosInCommand = x;
						}
						else
						{
							CursorPosInCommand = 0;
						}

						break;

					case ConsoleKey.RightArrow:
						SetMarkStart(keyInfo);
						m_setCursorPosToEnd = false;
						if (CursorPosInCommand < m_currentCommand.Length - 1)
						{
							// The cursor lands just after the next separator. For "get foo" with
							// the cursor at 0, the space at 3 gives 4. When no separator is found,
							// -1 + 1 gives 0, which the check below turns into the end of the
							// command.
							int x = m_currentCommand.IndexOfAny(new char[] { ' ', '.', '-' }, CursorPosInCommand) + 1;
							if (x == 0)
							{
								x = m_currentCommand.Length;
							}

							CursorPosInCommand = x;
						}
						else
						{
							CursorPosInCommand = m_currentCommand.Length;
						}

						break;
				}
			}
			else
			{
				int curCurPos;
				switch (keyInfo.Key)
				{
					case ConsoleKey.Backspace:
						// With a selection, Backspace deletes the selected text. Otherwise it
						// removes the character before the cursor: "abc" with the cursor at 2
						// becomes "ac" with the cursor at 1.
						if (m_markStartPos != -1)
						{
							DeleteSelectedText();
						}
						else
						{
							m_markStartPos = -1;
							curCurPos = CursorPosInCommand;
							if (CurrentCommand.Length > 0 && curCurPos > 0)
							{
								m_currentCommand = m_currentCommand.Substring(0, curCurPos - 1) + m_currentCommand.Substring(curCurPos);
								CursorPosInCommand = curCurPos - 1;
							}
						}
						break;

					case ConsoleKey.Delete:
						// Shift+Delete cuts. With no mark, the copy does nothing and the split
						// gives an empty selection, so the text stays unchanged.
						if (keyInfo.Modifiers == ConsoleModifiers.Shift)
						{
							CopyToClipboard();
							DeleteSelectedText();
						}
						else
						{
							if (m_markStartPos != -1)
							{
								DeleteSelectedText();
							}
							else
							{
								m_markStartPos = -1;
								if (CurrentCommand.Length > 0 && CursorPosInCommand >= 0 && CursorPosInCommand < CurrentCommand.Length)
								{
									// Removes the character under the cursor, and the cursor index
									// stays where it is.
									m_currentCommand = m_currentCommand.Substring(0, CursorPosInCommand) + m_currentCommand.Substring(CursorPosInCommand + 1);
								}
							}
						}
						break;

					case ConsoleKey.LeftArrow:
						SetMarkStart(keyInfo);
						m_setCursorPosToEnd = false;
						
						if (CursorPosInCommand > 0)
						{
							CursorPosInCommand--;
						}
						break;

					case ConsoleKey.RightArrow:
						SetMarkStart(keyInfo);
						m_setCursorPosToEnd = false;

						if (CursorPosInCommand < m_currentCommand.Length)
						{
							CursorPosInCommand++;
						}
						break;

					case ConsoleKey.Home:
						SetMarkStart(keyInfo);
						m_setCursorPosToEnd = false;
						CursorPosInCommand = 0;
						break;

					case ConsoleKey.End:
						SetMarkStart(keyInfo);
						m_setCursorPosToEnd = false;
						CursorPosInCommand = m_currentCommand.Length;
						break;

					case ConsoleKey.Insert:
						if (keyInfo.Modifiers == ConsoleModifiers.Shift)
						{
							PasteFromClipBoard();
						}
						else
						{
							m_overwriteMode = !m_overwriteMode;
							if (m_overwriteMode)
							{
								// A taller cursor marks overwrite mode.
								Console.CursorSize = m_normalCursorSize * 3;
							}
							else
							{
								Console.CursorSize = m_normalCursorSize;
							}
						}
						break;

					default:
						// Keys that produce no character, such as function keys, change nothing
						// but still redraw.
						if (keyInfo.KeyChar == '\0')
						{
							break;
						}
						// Typing drops the selection without deleting the selected text.
						m_markStartPos = -1;
						// Overwrite replaces the character at the cursor. At the end of the text
						// there is nothing to replace, so the character is inserted instead.
						if (m_overwriteMode && CursorPosInCommand < m_currentCommand.Length)
						{
							char[] text = m_currentCommand.ToCharArray();
							text[CursorPosInCommand] = keyInfo.KeyChar;
							m_currentCommand = new string(text);
						}
						else
						{
							m_currentCommand = m_currentCommand.Insert(CursorPosInCommand, keyInfo.KeyChar.ToString());
						}

						CursorPosInCommand++;
						break;

				}
			}
			// Every key ends in a redraw, whether it was handled or not.
			ShowCurrentCommand();
		}

		#region overrides

		//----------------------------------------
		/// <summary>
		/// Sets the current command and makes all necessary state updates.
		/// </summary>
		public override string CurrentCommand
		{
			get { return base.CurrentCommand; }
			set
			{
				base.CurrentCommand = value;
				// The -1 is only a placeholder. JustActivated sets the flag, so the next
				// ShowCurrentCommand replaces it with the command length.
				CursorPosInCommand = -1;
				JustActivated();
			}
		}


		//----------------------------------------
		internal void JustActivated()
		{
			// Clears the selection and asks the next redraw to place the cursor at the end of the
			// command.
			m_markStartPos = -1;
			m_setCursorPosToEnd = true;
		}


		//----------------------------------------
		public override void ShowCurrentCommand()
		{
			int cursorPosInCommand = CursorPosInCommand;

			if (m_setCursorPosToEnd)
			{
				// For example, after CurrentCommand is set to "help", this redraw puts the cursor
				// at 4.
				cursorPosInCommand = base.CurrentCommand.Length;
			}

			CursorPosInCommand = cursorPosInCommand;

			if (m_markStartPos != -1)
			{
				// The mark can lie before or after the cursor. Ordering the two gives the
				// highlighted range passed to ShowCommand.
				int startPos = Math.Min(m_markStartPos, cursorPosInCommand);
				int endPos = Math.Max(m_markStartPos, cursorPosInCommand);
				base.ShowCommand(CurrentCommand, System.ConsoleColor.Green, startPos, endPos, cursorPosInCommand);
			}
			else
			{
				base.ShowCommand(CurrentCommand, System.ConsoleColor.Green, cursorPosInCommand);
			}

			// Cleared so that later redraws keep the cursor where the keys left it.
			m_setCursorPosToEnd = false;
		}


		//----------------------------------------
		public override void OnExecuteCommand(string command)
		{
			base.OnExecuteCommand (command);
			// A selection from the executed command does not carry over to the next one.
			m_markStartPos = -1;
		}
		#endregion


		//---------------------------------------- 
		private void DeleteSelectedText()
		{
			int selectStart;
			string preText, selectedText, postText;
			// Joins the text on both sides of the selection and puts the cursor where the
			// selection began. With no mark, the split is empty and nothing changes.
			SplitCurrentCommandOnSelection(out selectStart, out preText, out selectedText, out postText);

			m_currentCommand = preText + postText;
			CursorPosInCommand = preText.Length;
			m_markStartPos = -1;
		}


		//---------------------------------------- 
		private void PasteFromClipBoard()
		{
			string text = m_clipboardHandler.Paste();

			if (text == null)
			{
				return;
			}

			int selectStart;
			string preText, selectedText, postText;
			SplitCurrentCommandOnSelection(out selectStart, out preText, out selectedText, out postText);

			// With a selection, the pasted text replaces it and stays selected, with the cursor
			// after it. For "abcdef" with mark 1, cursor 3 and "XY" pasted, the result is "aXYdef"
			// with selection 1..3 and the cursor at 3.
			if (m_markStartPos != -1)
			{
				m_currentCommand = preText + text + postText;
				ShowCommand(m_currentCommand, ConsoleColor.Green, selectStart, selectStart + text.Length, selectStart + text.Length);
				m_markStartPos = selectStart;
				CursorPosInCommand = selectStart + text.Length;
			}
			else if (m_overwriteMode)
			{
				m_currentCommand = preText + text;

				// In this branch there is no mark, so selectedText is empty and the pasted text
				// covers as many following characters as its length. For "abcdef" with the cursor
				// at 2 and "XY" pasted, "ef" is kept, giving "abXYef" with the cursor at 4.
				if (text.Length < (selectedText.Length + postText.Length))
				{
					m_currentCommand += postText.Substring(text.Length - selectedText.Length);
				}
				CursorPosInCommand = preText.Length + text.Length;
			}
			else
			{
				m_currentCommand = preText + text + postText;
				CursorPosInCommand = preText.Length + text.Length;
			}
		}


		//---------------------------------------- 
		private void SplitCurrentCommandOnSelection(out int selectStart, out string preSelected, out string selected, out string postSelected)
		{
			int cursorPosInCommand = CursorPosInCommand;
			// With no mark, both ends equal the cursor. The selection is then empty, and
			// preSelected and postSelected split the command at the cursor.
			selectStart = Math.Min(m_markStartPos < 0 ? cursorPosInCommand : m_markStartPos, cursorPosInCommand);
			int selectEnd = Math.Max(m_markStartPos < 0 ? cursorPosInCommand : m_markStartPos, cursorPosInCommand);

			preSelected = m_currentCommand.Substring(0, selectStart);
			selected = m_currentCommand.Substring(selectStart, selectEnd - selectStart);
			postSelected = m_currentCommand.Substring(selectEnd);
		}


		//---------------------------------------- 
		private void CopyToClipboard()
		{
			// Copy does nothing when there is no selection.
			if (m_markStartPos != -1)
			{
				int cursorPosInCommand = CursorPosInCommand;
				int selectStart = Math.Min(m_markStartPos, cursorPosInCommand);
				int selectEnd = Math.Max(m_markStartPos, cursorPosInCommand);

				string selected = m_currentCommand.Substring(selectStart, selectEnd - selectStart);

				m_clipboardHandler.Copy(selected);
			}
		}


		//---------------------------------------- 
		private void SetMarkStart(ConsoleKeyInfo keyInfo)
		{
			if ((keyInfo.Modifiers & ConsoleModifiers.Shift) == ConsoleModifiers.Shift)
			{
				// The anchor is set only on the first shifted move, so further shifted moves
				// extend the selection from that same anchor. An unshifted move drops it.
				if (m_markStartPos == -1)
				{
					m_markStartPos = CursorPosInCommand;
				}
			}
			else
			{
				m_markStartPos = -1;
			}
		}


        /// <summary>
        /// Imports the functions from user32 to control the clipboard
        /// </summary>
        //---------------------------------------- 
        private class ClipboardHandler
        {
            /// <summary>
            /// Specifies a constant defining the format for Unicode text
            /// </summary>
            public const uint CF_UNICODETEXT = 13;

            /// <summary>
            /// Win32 clipboard calls. OpenClipboard with IntPtr.Zero opens the clipboard without an
            /// owner window.
            /// </summary>
            [DllImport("user32.dll")]
            public static extern bool OpenClipboard(IntPtr hWndNewOwner);

            [DllImport("user32.dll")]
            public static extern bool EmptyClipboard();

            [DllImport("user32.dll")]
            public static extern IntPtr GetClipboardData(uint uFormat);

            [DllImport("user32.dll")]
            public static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);

            [DllImport("user32.dll")]
            public static extern bool CloseClipboard();

            [DllImport("kernel32.dll")]
            private static extern IntPtr GlobalLock(IntPtr hMem);

            [DllImport("kernel32.dll")]
            private static extern bool GlobalUnlock(IntPtr hMem);


            public ClipboardHandler()
            {
            }

            //---------------------------------------- 
            public void Copy(string text)
            {
                // Specifies the format for the clipboard
                uint uFormat = CF_UNICODETEXT;

                // Opens the clipboard.
                OpenClipboard(IntPtr.Zero);

                // Removes the current Clipboard contents
                EmptyClipboard();
                CloseClipboard();

                // Opens the clipboard again
                OpenClipboard(IntPtr.Zero);

                // Creates a pointer to the text that we wish to insert into the Clipboard
                IntPtr ptrText = Marshal.StringToHGlobalUni(text);

                // Inserts the data onto the clipboard.
                SetClipboardData(uFormat, ptrText);

                string clpText = Marshal.PtrToStringUni(ptrText);

                // Closes the clipboard.
                CloseClipboard();

            }


            //---------------------------------------- 
            public string Paste()
            {
                // represent the Clipboard format of the data as CF_UNICODETEXT
                uint uFormat = CF_UNICODETEXT;

                // Opens the clipboard 
                OpenClipboard(IntPtr.Zero);

                // Gets a handle to the text in the clipboard
                IntPtr ptrData = GetClipboardData(uFormat);
                // If no Unicode text is on the clipboard, the handle and the locked pointer are
                // zero. PtrToStringUni then returns null, which PasteFromClipBoard treats as
                // nothing to paste.
                IntPtr ptrText = GlobalLock(ptrData);

                // Retrieves the string 
                string str = Marshal.PtrToStringUni(ptrText);
                // Unlocks only after a successful lock. PtrToStringUni has already copied the text
                // into a managed string.
                if (ptrText != IntPtr.Zero)
                {
                    GlobalUnlock(ptrData);
                }

                // Closing releases the clipboard so that other programs can open it.
                CloseClipboard();

                return str;
            }
        }
	}
}
