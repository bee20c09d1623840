/*
 * Renders text written through the standard writer API as markup-driven console output and keeps a
 * markup-free copy in a size-capped buffer. Every Write and WriteLine overload turns its arguments
 * into one string and funnels it into Write(string), which renders it and then stores it.
 * Rendering splits the string with one regex into whitespace tokens, escapes and tags, and writes
 * words one at a time while a TextOutputState for that call tracks color, indent, wrapping,
 * inversion and buffer scrolling. Cursor positions are handled as single linear offsets (row times
 * BufferWidth plus column). An input line started by the Input tag is held in instance fields,
 * erased before later writes and redrawn beneath them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Galbemex.Core.v2.AppConsole
{
    /// <summary>
    /// The base writer wraps Stream.Null, so base.Write output is discarded and everything visible
    /// goes through the static ConsoleOut. The formatting flag, base indent and ConsoleOut are
    /// static and shared by all instances, while the input-line fields and the buffer belong to
    /// each instance.
    /// </summary>
    internal class ConsoleStream : StreamWriter
    {
        /// <summary>
        /// When false, text goes to the console and the buffer unchanged, with no markup rendering
        /// and no input-line handling.
        /// </summary>
        private static bool m_enableFormatting = true;
        private static Regex m_formattingRegEx = CreateFormattingRegex();

        /// <summary>
        /// Matches each run of characters without CR or LF, so empty lines yield no match;
        /// WriteBlock splits block text with it.
        /// </summary>
        private static Regex m_lineEx = new Regex(@"[^\r\n]+");
        /// <summary>
        /// In multiline mode, matches a line's text from its start up to, but not including, its
        /// first tab; lines without a tab give no match. AutoCol sizes its first column from these.
        /// </summary>
        private static Regex m_linePreTabEx = new Regex(@"(?m:^[^\t\n]+(?=\t))");
        /// <summary>
        /// NewLine and Tab tags are matched case-insensitively and replaced with CR LF and a tab
        /// before tokenizing, so they then count as whitespace tokens.
        /// </summary>
        private static Regex m_newLineEx = new Regex(@"(?i:<NewLine>)");
        private static Regex m_tabEx = new Regex(@"(?i:<Tab>)");


        /// <summary>
        /// Text that followed the last Input tag; null or empty means no input line is shown.
        /// </summary>
        private string m_currentInputText = null;
        /// <summary>
        /// Linear offset where the input line was last drawn; -1 until one is drawn.
        /// </summary>
        private int m_currentInputTextStartPos = -1;
        /// <summary>
        /// Value WriteText returned for the drawn input line, used as the number of spaces written
        /// to erase it.
        /// </summary>
        private int m_currentInputTextLength = -1;
        /// <summary>
        /// Linear offset where normal output ended before the input line was redrawn; the next
        /// write returns here after erasing it.
        /// </summary>
        private int m_currentOutputEndPos = -1;
        /// <summary>
        /// Markup-free copy of what was written; AddToBuffer locks on it, and ClearBuffer replaces
        /// it with a new builder.
        /// </summary>
        private StringBuilder m_outputLines = new StringBuilder(20);

        private int m_bufferMaxSize = 1048576; // 1 * 1024 * 1024 => 1MB
        /// <summary>
        /// Target length after truncation: 1048576 * 2 / 3 in integer math is 699050 characters.
        /// </summary>
        private int m_bufferTruncSize = 1048576 * 2 / 3;

        /// <summary>
        /// Mutable rendering state for one WriteText call; a new instance per call means color,
        /// indent, wrap and invert tags do not carry over into the next Write.
        /// </summary>
        private class TextOutputState
        {
            /// <summary>
            /// Colors saved by opening color tags, most recent on top; SetColor pops from it when a
            /// color is closed.
            /// </summary>
            private Stack<ConsoleColor> m_colorHistory = new Stack<ConsoleColor>();
            public Stack<ConsoleColor> ColorHistory
            {
                get { return m_colorHistory; }
                set { m_colorHistory = value; }
            }
            private ConsoleColor m_color = ConsoleColor.Gray;
            public ConsoleColor Color
            {
                get { return m_color; }
                set { m_color = value; }
            }

            /// <summary>
            /// Minimum column for text; WriteSimpleWord moves the cursor right to it and pads
            /// WrittenLength to it.
            /// </summary>
            private int m_indent;
            public int Indent
            {
                get { return m_indent; }
                set { m_indent = value; }
            }

            /// <summary>
            /// Indents saved by each Indent tag so the next /Indent can restore them.
            /// </summary>
            private Stack<int> m_indentHistory = new Stack<int>();
            public Stack<int> IndentHistory
            {
                get { return m_indentHistory; }
                set { m_indentHistory = value; }
            }

            private bool m_wordWrap;
            public bool WordWrap
            {
                get { return m_wordWrap; }
                set { m_wordWrap = value; }
            }

            /// <summary>
            /// Linear offset for the cursor once rendering ends; -1 leaves the cursor where writing
            /// stopped.
            /// </summary>
            private int m_cursorPos;
            public int CursorPos
            {
                get { return m_cursorPos; }
                set { m_cursorPos = value; }
            }

            /// <summary>
            /// Set by Invert tags; each written word flips both colors before writing and flips
            /// them back afterwards.
            /// </summary>
            private bool m_invertColors;
            public bool InvertColors
            {
                get { return m_invertColors; }
                set { m_invertColors = value; }
            }

            private char m_blockChar;
            public char BlockChar
            {
                get { return m_blockChar; }
                set { m_blockChar = value; }
            }

            /// <summary>
            /// Linear offset where the current word began; whitespace tokens reset it, and wrapping
            /// uses it to find the part of the word already on screen.
            /// </summary>
            private int m_wordStartPos;
            public int WordStartPos
            {
                get { return m_wordStartPos; }
                set { m_wordStartPos = value; }
            }

            /// <summary>
            /// True when the last word reached or passed the right edge, so the console already
            /// moved to a new row; a following newline, or a space under wrapping, at column 0 is
            /// then dropped to avoid a blank row.
            /// </summary>
            private bool m_lastWordCausedNewLine;
            public bool LastWordCausedNewLine
            {
                get { return m_lastWordCausedNewLine; }
                set { m_lastWordCausedNewLine = value; }
            }

            /// <summary>
            /// Columns produced so far, counting indent padding but no markup; WriteText returns
            /// it, which is how CalcLineLength measures text.
            /// </summary>
            private int m_writtenLength;
            public int WrittenLength
            {
                get { return m_writtenLength; }
                set { m_writtenLength = value; }
            }

            /// <summary>
            /// When true, words only add to WrittenLength: nothing is written, no color is set and
            /// no newline is emitted.
            /// </summary>
            private bool m_calcLengthOnly;
            public bool CalcLengthOnly
            {
                get { return m_calcLengthOnly; }
                set { m_calcLengthOnly = value; }
            }

            /// <summary>
            /// Rows the buffer scrolled during this call because output hit its last row; WriteText
            /// shifts the saved input-line offsets by this many rows.
            /// </summary>
            private int m_extraLinesAtBufferEnd;
            public int ExtraLinesAtBufferEnd
            {
                get { return m_extraLinesAtBufferEnd; }
                set { m_extraLinesAtBufferEnd = value; }
            }

            /// <summary>
            /// Linear offset where this call began writing; numbered Cursor tags are relative to
            /// it.
            /// </summary>
            private int m_writeStartPos;
            public int WriteStartPos
            {
                get { return m_writeStartPos; }
                set { m_writeStartPos = value; }
            }


            /// <summary>
            /// Called when a newline or a filled row at the buffer's last row left CursorTop
            /// unchanged, meaning the buffer scrolled up one row; saved offsets still describe the
            /// old rows, so each moves back one BufferWidth. Example: width 80, offset 8005 (row
            /// 100, column 5) becomes 7925 (row 99).
            /// </summary>
            public void AddExtraLine()
            {
                m_extraLinesAtBufferEnd++;
                m_cursorPos -= Console.BufferWidth;
                m_writeStartPos -= Console.BufferWidth;
            }
        }

        private static int m_baseTextIndent = 0;
        private static bool m_isCreated = false;

        /// <summary>
        /// Console.Out is read here, so ConsoleOut keeps the writer that was current at
        /// construction even if this instance later becomes the console output; being static, each
        /// new instance replaces it.
        /// </summary>
        public ConsoleStream()
            : base(Stream.Null)
        {
            ConsoleOut = Console.Out;
            AutoFlush = true;
            m_isCreated = true;
        }

        /// <summary>
        /// Builds one case-insensitive pattern with three groups: group 1 is a single whitespace
        /// token (space, tab, LF or CR LF); group 2 is a tag name, which is the escape '&lt;', a
        /// keyword, or a ConsoleColor name with or without a leading slash; group 3 is whatever
        /// follows up to '&gt;'. Example: '&lt;Indent4&gt;' gives group 2 'Indent' and group 3 '4',
        /// and '&lt;&lt;&gt;' gives group 2 '&lt;'.
        /// </summary>
        private static Regex CreateFormattingRegex()
        {
            StringBuilder text = new StringBuilder();

            text.Append(@"(?i:([ \t\n]|\r\n)|"); // non-format
            text.Append("<(");
            text.Append("<|");

            text.Append("Wrap|/Wrap|");
            text.Append("Input|/Input|");
            text.Append("Help|");
            text.Append("LineStart|");
            text.Append("Cursor|");
            text.Append("Invert|/Invert|");
            text.Append("Block|");
            // AutoColBlock must come before AutoCol: with the shorter alternative first,
            // '<AutoColBlock>' would match as AutoCol with group 3 'Block'.
            text.Append("AutoColBlock|");
            text.Append("AutoCol|");
            text.Append("Indent|/Indent");

            // Each color adds both its opening and its closing name, so the pattern follows the
            // ConsoleColor enum.
            foreach (ConsoleColor color in Enum.GetValues(typeof(ConsoleColor)))
            {
                text.Append("|");
                text.Append(color.ToString());
                text.Append("|/");
                text.Append(color.ToString());
            }
            text.Append(@")([^>]*)>)");
            return new Regex(text.ToString());
        }

        /// <summary>
        /// Renders the markup help directly through WriteText, so it never reaches the output
        /// buffer. Tabs in these lines separate the two columns that AutoColBlock aligns, and
        /// '&lt;&lt;&gt;' is the escape that prints a literal '&lt;'.
        /// </summary>
        private void ShowUsage()
        {
            StringBuilder usage = new StringBuilder();

            usage.AppendLine(@"<Green><AutoColBlock><Cyan>Help for Write-markup");
            usage.AppendLine(@"<Wrap><Yellow><<><<>>	<Green>Escape to write <<>");
            usage.AppendLine(@"<Yellow><<>NewLine>	<Green>Markup for newline");
            usage.AppendLine(@"<Yellow><<>Tab>	<Green>Markup for tab");
            usage.AppendLine(@"<Yellow><<>Wrap>	<Green>Enable word-wrapping");
            usage.AppendLine(@"<Yellow><<>/Wrap>	<Green>Disable word-wrapping");
            usage.AppendLine(@"<Yellow><<>Input>	<Green>The following text is an input-line, and will be displayed at the bottom of the screen following any Write or WriteLine-operation.");
            usage.AppendLine(@"<Yellow><<>/Input>	<Green>Ends input-line-processing. The already written input-line will be treated as a normal line of text.");
            usage.AppendLine(@"<Yellow><<>Help>	<Green>Show this message");
            usage.AppendLine(@"<Yellow><<>LineStart>	<Green>Go to the start of a new line if not there already");
            usage.AppendLine(@"<Yellow><<>Cursor<Cyan>[N]</Cyan>>	<Green>Place the input-cursor at this spot after writing. If a number is provided, the cursor will be placed in the given position relative to the start of the input-line");
            usage.AppendLine(@"<Yellow><<>Invert>	<Green>Invert the colors of the text (like a selection)");
            usage.AppendLine(@"<Yellow><<>/Invert>	<Green>Stop the inverting");
            usage.AppendLine(@"<Yellow><<>Indent<Cyan>N</Cyan>>	<Green>Set minimum indent - use to format text like this one");
            usage.AppendLine(@"<Yellow><<>/Indent>	<Green>End of indented text");
            usage.AppendLine(@"<Yellow><<>Block<Cyan>[*]</Cyan>>	<Green>Make a block of text, surrounded by a header and footer. The title is the first line. The header will contain the title, and be expanded to match the longest of all subsequent lines. A matching footer is appliead after the text.");
            usage.AppendLine(@"<Yellow><<>AutoCol>	<Green>Will use the first words on each line as a basis for calculating indent for the rest of the lines. What is included is defined by a tab-character.");
            usage.AppendLine(@"<Yellow><<>AutoColBlock<Cyan>[*]</Cyan>>	<Green>Block and AutoCol. This text is constructed using this.");
            usage.AppendLine(@"<Yellow><<><Cyan>ColorName</Cyan>>	<Green>Set color to the given color name. Must match a ConsoleColor color");
            usage.AppendLine(@"<Yellow><<>/<Cyan>ColorName</Cyan>>	<Green>Set color to the color it was before...");

            WriteText(usage.ToString(), false);
        }

        /// <summary>
        /// Static, so changing it affects every instance at once, including the stripping in
        /// AddToBuffer.
        /// </summary>
        public static bool EnableFormatting
        {
            get { return m_enableFormatting; }
            set { m_enableFormatting = value; }
        }

        /// <summary>
        /// Starting indent for every WriteText call; an /Indent with no saved indent sets 0, not
        /// this value.
        /// </summary>
        public static int BaseTextIndent
        {
            get { return m_baseTextIndent; }
            set { m_baseTextIndent = value; }
        }

        /// <summary>
        /// Exposes the live builder, not a copy; ClearBuffer swaps in a new one, so a reference
        /// taken earlier stops receiving text.
        /// </summary>
        public StringBuilder Buffer
        {
            get { return m_outputLines; }
        }

        public static bool IsCreated
        {
            get { return m_isCreated; }
        }

        #region Write and WriteLine overrides
        /// <summary>
        /// The value is passed as a format argument, so braces inside it are not parsed by
        /// string.Format.
        /// </summary>
        public override void WriteLine(string value)
        {
            Write("{0}" + Environment.NewLine, value);
        }

        public override void Write(bool value)
        {
            Write("{0}", value);
        }

        public override void Write(char value)
        {
            Write("{0}", value);
        }

        public override void Write(char[] buffer)
        {
            Write(new string(buffer));
        }

        public override void Write(char[] buffer, int index, int count)
        {
            Write(new string(buffer, index, count));
        }

        public override void Write(decimal value)
        {
            Write("{0}", value);
        }

        public override void Write(double value)
        {
            Write("{0}", value);
        }

        public override void Write(float value)
        {
            Write("{0}", value);
        }

        public override void Write(int value)
        {
            Write("{0}", value);
        }

        public override void Write(long value)
        {
            Write("{0}", value);
        }

        public override void Write(object value)
        {
            Write("{0}", value);
        }

        /// <summary>
        /// Format overloads run string.Format first, so markup tags can come from either the format
        /// or the arguments.
        /// </summary>
        public override void Write(string format, object arg0)
        {
            string formattedText = string.Format(format, arg0);
            Write(formattedText);
        }

        public override void Write(string format, object arg0, object arg1)
        {
            string formattedText = string.Format(format, arg0, arg1);
            Write(formattedText);
        }

        public override void Write(string format, object arg0, object arg1, object arg2)
        {
            string formattedText = string.Format(format, arg0, arg1, arg2);
            Write(formattedText);
        }

        public override void Write(string format, params object[] arg)
        {
            string formattedText = string.Format(format, arg);
            Write(formattedText);
        }

        public override void Write(uint value)
        {
            Write("{0}", value);
        }

        public override void Write(ulong value)
        {
            Write("{0}", value);
        }

        public override void WriteLine()
        {
            Write(Environment.NewLine);
        }

        public override void WriteLine(bool value)
        {
            Write("{0}" + Environment.NewLine, value);
        }

        public override void WriteLine(char value)
        {
            Write("{0}" + Environment.NewLine, value);
        }

        public override void WriteLine(char[] buffer)
        {
            Write(new string(buffer) + Environment.NewLine);
        }

        public override void WriteLine(char[] buffer, int index, int count)
        {
            Write(new string(buffer, index, count) + Environment.NewLine);
        }

        public override void WriteLine(decimal value)
        {
            Write("{0}" + Environment.NewLine, value);
        }

        public override void WriteLine(double value)
        {
            Write("{0}" + Environment.NewLine, value);
        }

        public override void WriteLine(float value)
        {
            Write("{0}" + Environment.NewLine, value);
        }

        public override void WriteLine(int value)
        {
            Write("{0}" + Environment.NewLine, value);
        }

        public override void WriteLine(long value)
        {
            Write("{0}" + Environment.NewLine, value);
        }

        public override void WriteLine(object value)
        {
            Write("{0}" + Environment.NewLine, value);
        }

        public override void WriteLine(string format, object arg0)
        {
            string formattedText = string.Format(format + Environment.NewLine, arg0);
            Write(formattedText);
        }

        public override void WriteLine(string format, object arg0, object arg1)
        {
            string formattedText = string.Format(format + Environment.NewLine, arg0, arg1);
            Write(formattedText);
        }

        public override void WriteLine(string format, object arg0, object arg1, object arg2)
        {
            string formattedText = string.Format(format + Environment.NewLine, arg0, arg1, arg2);
            Write(formattedText);
        }

        public override void WriteLine(string format, params object[] arg)
        {
            string formattedText = string.Format(format + Environment.NewLine, arg);
            Write(formattedText);
        }

        public override void WriteLine(uint value)
        {
            Write("{0}" + Environment.NewLine, value);
        }

        public override void WriteLine(ulong value)
        {
            Write("{0}" + Environment.NewLine, value);
        }

        /// <summary>
        /// Renders to the console first, then stores the plain-text copy of the same string.
        /// </summary>
        public override void Write(string value)
        {
            WriteWithoutStoring(value);
            AddToBuffer(value);
        }

        /// <summary>
        /// Everything from the first case-sensitive '&lt;Input&gt;' on is dropped, so the input
        /// line is not stored. With formatting on, tags are stripped while whitespace and escaped
        /// '&lt;' remain.
        /// </summary>
        private void AddToBuffer(string value)
        {
            if (value.Contains("<Input>"))
            {
                value = value.Substring(0, value.IndexOf("<Input>"));
            }

            lock (m_outputLines)
            {
                string valueToAdd = m_enableFormatting ? StripFormating(value) : value;
                m_outputLines.Append(valueToAdd);
                // Over the limit, a notice is rendered but not stored, and the oldest characters
                // are removed so exactly BufferTruncSize remain. Example: at 1048600 characters,
                // 1048600 - 699050 = 349550 are cut from the front.
                if (m_outputLines.Length > m_bufferMaxSize)
                {
                    string text = string.Format("<Yellow>Output buffer size of {0} characters exceeded, truncating output buffer to {1}" + Environment.NewLine,
                        m_bufferMaxSize, m_bufferTruncSize);
                    WriteWithoutStoring(text);

                    int removeCount = m_outputLines.Length - m_bufferTruncSize;
                    m_outputLines.Remove(0, removeCount);
                }
            }
        }

        /// <summary>
        /// Erases the input line, renders value, then redraws the input line below it, since the
        /// new text overwrites the row it stood on.
        /// </summary>
        public void WriteWithoutStoring(string value)
        {
            base.Write(value);
            if (m_enableFormatting)
            {
                // remove old input text prompt (if any)
                if (!string.IsNullOrEmpty(m_currentInputText) && !value.StartsWith("</Input>"))
                {
                    // Blanks the old input line with as many spaces as its recorded length, then
                    // returns to where normal output ended. A value starting with '</Input>' skips
                    // this, leaving the drawn input line on screen as ordinary text.
                    SetCurrentPos(m_currentInputTextStartPos);
                    string spaces = new String(' ', m_currentInputTextLength);
                    ConsoleOut.Write(spaces);
                    SetCurrentPos(m_currentOutputEndPos);
                }

                WriteText(value, false);

                // draw current input text (if any) - it has been overwritten by the printed text
                if (!string.IsNullOrEmpty(m_currentInputText))
                {
                    // The input line is drawn from column 0, on a new row if needed, and its start
                    // and length are kept for the next erase.
                    m_currentOutputEndPos = GetCurrentPos();
                    MoveToLineStart(null);
                    m_currentInputTextStartPos = GetCurrentPos();
                    m_currentInputTextLength = WriteText(m_currentInputText, false);
                }
            }
            else
            {
                // Without formatting, the text goes to the console with any markup left in it.
                ConsoleOut.Write(value);
            }
        }

        /// <summary>
        /// Tokenizes value and renders it piece by piece, returning the columns produced (see
        /// WrittenLength); with calcLengthOnly nothing is drawn and the return value only measures
        /// the text. Help, Block and CalcLineLength call this again from inside a call, each with
        /// its own state.
        /// </summary>
        private int WriteText(string value, bool calcLengthOnly)
        {
            TextOutputState state = new TextOutputState();
            state.Indent = m_baseTextIndent;
            state.WordStartPos = GetCurrentPos();
            state.CalcLengthOnly = calcLengthOnly;
            state.CursorPos = -1;
            state.ExtraLinesAtBufferEnd = 0;
            state.WriteStartPos = GetCurrentPos();

            // Console colors are saved here and restored after rendering, so color tags last only
            // for this call.
            ConsoleColor oldColor = Console.ForegroundColor;
            ConsoleColor oldBackgroundColor = Console.BackgroundColor;

            value = m_newLineEx.Replace(value, "\r\n");
            value = m_tabEx.Replace(value, "\t");

            MatchCollection matches = m_formattingRegEx.Matches(value);
            int valueIndex = 0;
            int beforeMatchLength;
            // Text between two tokens is written as one word. Example: for '<Red>hi there', the
            // tag sets the color, 'hi' is a word, the space is a whitespace token, and 'there' is
            // what remains after the last token.
            foreach (Match match in matches)
            {
                beforeMatchLength = match.Index - valueIndex;
                if (beforeMatchLength > 0)
                {
                    WriteSimpleWord(value.Substring(valueIndex, beforeMatchLength), state);
                }

                // False means a tag took over the rest of the string (Input, Block or the AutoCol
                // forms), so rendering stops with the columns counted so far.
                if (!ProcessMatch(match, state, value))
                {
                    return state.WrittenLength;
                }

                valueIndex = match.Index + match.Length;
            }

            beforeMatchLength = value.Length - valueIndex;
            if (beforeMatchLength > 0)
            {
                WriteSimpleWord(value.Substring(valueIndex), state);
            }

            Console.BackgroundColor = oldBackgroundColor;
            Console.ForegroundColor = oldColor;

            // The Cursor tag's position is applied only after all text is written, so later text
            // does not move it.
            if (!calcLengthOnly && state.CursorPos >= 0)
            {
                SetCurrentPos(state.CursorPos);
            }

            // Scrolling moved every row up, so the stored input-line and output-end values drop by
            // BufferWidth per scrolled row to keep pointing at the same text.
            if (state.ExtraLinesAtBufferEnd != 0)
            {
                var delta = state.ExtraLinesAtBufferEnd * Console.BufferWidth;
                m_currentInputTextStartPos -= delta;
                m_currentInputTextLength -= delta;
                m_currentOutputEndPos -= delta;
            }

            return state.WrittenLength;
        }

        // returns whether to continue
        private bool ProcessMatch(Match match, TextOutputState state, string text)
        {
            // A whitespace token is written like a word and then marks where the next word starts.
            if (match.Groups[1].Success) // whitespace
            {
                WriteSimpleWord(match.Value, state);
                state.WordStartPos = GetCurrentPos();
                return true;
            }

            switch (match.Groups[2].Value.ToLower())
            {
                case "<":
                    WriteSimpleWord("<", state);
                    return true;

                case "wrap":
                    state.WordWrap = true;
                    return true;

                case "help":
                    ShowUsage();
                    return true;

                case "/wrap":
                    state.WordWrap = false;
                    return true;

                case "input":
                    // The rest of the string, unrendered, becomes the input line;
                    // WriteWithoutStoring draws it after this call returns.
                    m_currentInputText = text.Substring(match.Index + match.Length);
                    return false;

                case "/input":
                    m_currentInputText = "";
                    return true;

                case "linestart":
                    MoveToLineStart(state);
                    return true;

                case "cursor":
                    // Without a number the cursor goes where writing has reached; with one it is
                    // relative to this call's start. Example: WriteStartPos 160 and '<Cursor3>'
                    // give 163.
                    int cursorPos = GetCurrentPos();
                    int cursorOffset;
                    if (int.TryParse(match.Groups[3].Value, out cursorOffset))
                    {
                        cursorPos = state.WriteStartPos + cursorOffset;
                    }
                    state.CursorPos = cursorPos;
                    return true;

                case "invert":
                    state.InvertColors = true;
                    return true;

                case "/invert":
                    state.InvertColors = false;
                    return true;

                case "block":
                    // The block tags hand the rest of the string, with group 3 as filler, to
                    // WriteBlock, which renders it in a nested WriteText call.
                    WriteBlock(text.Substring(match.Index + match.Length),
                        match.Groups[3].Value, state, false, true);
                    return false;

                case "autocol":
                    WriteBlock(text.Substring(match.Index + match.Length),
                        match.Groups[3].Value, state, true, false);
                    return false;

                case "autocolblock":
                    WriteBlock(text.Substring(match.Index + match.Length),
                        match.Groups[3].Value, state, true, true);
                    return false;

                case "indent":
                    int newIndent;
                    // A missing or non-numeric value leaves newIndent at 0; the previous indent is
                    // still pushed so /Indent can restore it.
                    int.TryParse(match.Groups[3].Value, out newIndent);
                    state.IndentHistory.Push(state.Indent);
                    state.Indent = newIndent;
                    return true;

                case "/indent":
                    if (state.IndentHistory.Count > 0)
                    {
                        state.Indent = state.IndentHistory.Pop();
                    }
                    else
                    {
                        state.Indent = 0;
                    }
                    return true;
            }

            // Set color
            SetColor(match.Groups[2].Value, state);
            return true;
        }

        /// <summary>
        /// Starts a new row only when the cursor is not at column 0, and not while measuring. With
        /// state null, as in the input-line redraw, a scroll is recorded in no state.
        /// </summary>
        private static void MoveToLineStart(TextOutputState state)
        {
            if (Console.CursorLeft != 0 && (state == null || !state.CalcLengthOnly))
            {
                int oldTopPos = Console.CursorTop;
                ConsoleOut.WriteLine();
                // An unchanged row after WriteLine means the buffer scrolled at its last row.
                if (Console.CursorTop == oldTopPos && state != null)
                {
                    state.AddExtraLine();
                }
            }
        }

        /// <summary>
        /// Flattens the cursor into one offset. Example: BufferWidth 120, row 3, column 10 gives
        /// 370.
        /// </summary>
        private static int GetCurrentPos()
        {
            return Console.CursorTop * Console.BufferWidth + Console.CursorLeft;
        }

        /// <summary>
        /// Inverse of GetCurrentPos: 370 at width 120 becomes column 10, row 3. The row is capped
        /// at BufferHeight.
        /// </summary>
        private void SetCurrentPos(int pos)
        {
            Console.CursorLeft = pos % Console.BufferWidth;
            Console.CursorTop = Math.Min(pos / Console.BufferWidth, Console.BufferHeight);
        }

        /// <summary>
        /// Opening a color pushes the current one. Closing the current color pops back to the
        /// previous. Closing another color pops until that color is found and takes the entry
        /// beneath it; if it is not found, the last popped color, or the console foreground on an
        /// empty stack, is used. Example: from Gray, after '&lt;Red&gt;&lt;Green&gt;',
        /// '&lt;/Red&gt;' pops Red and then Gray, leaving Gray.
        /// </summary>
        private void SetColor(string formatCode, TextOutputState state)
        {
            if (state.CalcLengthOnly)
            {
                return; // do not change color - we are only supposed to calc the length of the output
            }

            if (!formatCode.StartsWith("/"))
            {
                // Enum.Parse is told to ignore case, in line with the case-insensitive pattern.
                ConsoleColor color = (ConsoleColor)Enum.Parse(typeof(ConsoleColor), formatCode, true);
                state.ColorHistory.Push(state.Color);
                state.Color = color;
            }
            else
            {
                formatCode = formatCode.Substring(1);
                ConsoleColor color = (ConsoleColor)Enum.Parse(typeof(ConsoleColor), formatCode, true);
                if (color == state.Color && state.ColorHistory.Count > 0)
                {
                    state.Color = state.ColorHistory.Pop();
                }
                else
                {
                    bool foundColor = false;
                    ConsoleColor lastColor = Console.ForegroundColor;
                    while (state.ColorHistory.Count > 0)
                    {
                        lastColor = state.ColorHistory.Pop();
                        if (lastColor == color)
                        {
                            foundColor = true;
                            if (state.ColorHistory.Count > 0)
                            {
                                color = state.ColorHistory.Pop();
                            }
                            break;
                        }
                    }
                    state.Color = foundColor ? color : lastColor;
                }
            }
        }

        /// <summary>
        /// Writes one word or whitespace token: counts its columns, applies color and inversion,
        /// drops a redundant newline after an automatic wrap, moves an already written part of the
        /// word to the next row when wrapping, then writes the word in pieces no wider than the
        /// rest of each row.
        /// </summary>
        private void WriteSimpleWord(string word, TextOutputState state)
        {
            // Indent padding counts toward the length. Example: indent 4, nothing written yet,
            // word 'ab' gives WrittenLength 6.
            if (state.WrittenLength < state.Indent)
            {
                state.WrittenLength = state.Indent;
            }
            state.WrittenLength += word.Length;

            if (state.CalcLengthOnly)
            {
                return; // do not write - we are only supposed to calc the length of the output
            }

            Console.ForegroundColor = state.Color;
            InvertColors(state);

            // When the last word ended exactly at the row edge, the console is already at column 0
            // of a new row, so this newline, or a leading space while wrapping, would only add a
            // blank row or gap and is skipped.
            if ((word == "\r\n" || word == "\n") && state.LastWordCausedNewLine && Console.CursorLeft == 0
                || (word == " " && state.LastWordCausedNewLine && state.WordWrap && Console.CursorLeft == 0))
            {
                // skip writing and reset variables
                state.LastWordCausedNewLine = false;
                // Each exit after the first InvertColors calls it again; inversion undoes itself,
                // so this restores the colors.
                InvertColors(state);
                return;
            }

            if (word == "\r\n" || word == "\n")
            {
                int oldTopPos = Console.CursorTop;
                ConsoleOut.WriteLine();
                state.LastWordCausedNewLine = false;
                if (oldTopPos == Console.CursorTop)
                {
                    state.AddExtraLine();
                }
                InvertColors(state);
                return;
            }

            // Rows this word adds beyond the current one; the call also updates
            // LastWordCausedNewLine.
            int calcNewLines = CalcNewLines(word, state, true);

            if (state.WordWrap && calcNewLines > 0)
            {
                int oldCompensateLines = state.ExtraLinesAtBufferEnd;

                int wordStartLeft = state.WordStartPos % Console.BufferWidth;
                int wordStartTop = state.WordStartPos / Console.BufferWidth;
                // wordLength is how much of the current word is already on screen, such as the
                // 'ab' of 'ab<Blue>cd', whose parts have no whitespace between them.
                int wordLength = GetCurrentPos() - state.WordStartPos;
                int lastPosWithWord = wordLength + word.Length;

                // That part is moved to the next row, at the indent, when it began on an earlier
                // row or the whole word fits in the width right of the indent; a word with nothing
                // written yet just starts a new row. Otherwise the word is broken at the row edge.
                if (wordLength != 0 && (wordStartTop <= Console.CursorTop - 1
                    || lastPosWithWord <= Console.BufferWidth - state.Indent))
                {
                    MoveToLineStart(state);
                    MoveToAtLeastIndent(state);
                    // A scroll during MoveToLineStart shifted the source row up, so the copy reads
                    // from where the partial word now is.
                    wordStartTop -= state.ExtraLinesAtBufferEnd - oldCompensateLines;

                    // MoveBufferArea copies a one-row region, then the cursor steps past the moved
                    // text and the row count is recomputed from the new column.
                    Console.MoveBufferArea(wordStartLeft, wordStartTop, wordLength, 1,
                        Console.CursorLeft, Console.CursorTop);

                    SetCurrentPos(GetCurrentPos() + wordLength);
                    calcNewLines = CalcNewLines(word, state, true);
                }
                else if (wordLength == 0)
                {
                    MoveToLineStart(state);
                }
            }

            // Each piece fills at most the rest of the current row, and each new row starts at the
            // indent.
            while (word.Length > 0)
            {
                MoveToAtLeastIndent(state);

                int nCharsToWrite = Math.Min(Console.BufferWidth - Console.CursorLeft, word.Length);
                string partOfWord = word.Substring(0, nCharsToWrite);
                word = word.Substring(nCharsToWrite);
                int oldCompensateLines = Console.CursorTop;
                bool posAtEndOfLine = Console.CursorLeft + partOfWord.Length >= Console.BufferWidth;

                ConsoleOut.Write(partOfWord);

                // Filling the last column on the buffer's last row scrolls it without changing
                // CursorTop, so a scroll is recorded.
                if (oldCompensateLines == Console.CursorTop && posAtEndOfLine)
                {
                    state.AddExtraLine();
                }
            }

            // WordStartPos is shifted by the difference between the rows predicted and the rows
            // actually crossed since the word began.
            int wrappedLines = Console.CursorTop - state.WordStartPos / Console.BufferWidth;
            state.WordStartPos -= (calcNewLines - wrappedLines) * Console.BufferWidth;

            InvertColors(state);
        }

        /// <summary>
        /// Counts rows the word pushes the cursor past: one for crossing the current row's edge,
        /// plus one per full continuation row, whose usable width is BufferWidth minus Indent. With
        /// onlyCountLinesWithContent, a word ending exactly at a row edge does not count the empty
        /// row after it. Example: width 80, indent 4, column 70, 90 characters: 160 gives 1, 80 /
        /// 76 adds 1, remainder 4, so 2; a 10-character word at column 70 gives 0.
        /// </summary>
        private static int CalcNewLines(string word, TextOutputState state, bool onlyCountLinesWithContent)
        {
            int posAfterWord = Console.CursorLeft + word.Length;
            state.LastWordCausedNewLine = posAfterWord >= Console.BufferWidth;
            int newLines = 0;
            if (state.LastWordCausedNewLine)
            {
                newLines++;
                posAfterWord -= Console.BufferWidth;
                newLines += posAfterWord / (Console.BufferWidth - state.Indent);
                posAfterWord = posAfterWord % (Console.BufferWidth - state.Indent);
                if (posAfterWord == 0 && onlyCountLinesWithContent)
                {
                    newLines -= 1;
                }
            }

            return newLines;
        }

        /// <summary>
        /// Only moves right; a cursor already past the indent stays where it is.
        /// </summary>
        private static void MoveToAtLeastIndent(TextOutputState state)
        {
            if (Console.CursorLeft < state.Indent)
            {
                Console.CursorLeft = state.Indent;
            }
        }

        /// <summary>
        /// Maps each color to 15 minus its enum value, so Black (0) and White (15) swap; applying
        /// it twice gives back the original colors.
        /// </summary>
        private static void InvertColors(TextOutputState state)
        {
            if (state.InvertColors)
            {
                Console.ForegroundColor = (ConsoleColor)(15 - (int)Console.ForegroundColor);
                Console.BackgroundColor = (ConsoleColor)(15 - (int)Console.BackgroundColor);
            }
        }

        /// <summary>
        /// Splits the rest of a string into non-empty lines, can turn each line's tabs into an
        /// indent that aligns a second column, can put the lines between a header holding the first
        /// line and a footer of filler characters, and renders the assembled markup in a nested
        /// WriteText call.
        /// </summary>
        private void WriteBlock(string text, string filler, TextOutputState state, bool autoCol, bool makeHeaderAndFooter)
        {
            if (string.IsNullOrEmpty(filler))
            {
                filler = "*";
            }
            // Only the first character of group 3 is used; an empty one falls back to '*'.
            char fillerChar = filler[0];

            List<string> lines = new List<string>();
            MatchCollection matches = m_lineEx.Matches(text);

            if (autoCol)
            {
                int preTabMaxLength = 0;
                string indentMarkup;

                foreach (Match match in m_linePreTabEx.Matches(text))
                {
                    // Lengths are measured as rendered, so markup does not count and base indent
                    // does; one column is added as a gap. Example: lines starting 'Wrap' and
                    // 'Help' before their tabs give 4, so each tab becomes '<Indent5>' and each
                    // line ends with '</Indent>'.
                    preTabMaxLength = Math.Max(CalcLineLength(match.Value), preTabMaxLength);
                }

                preTabMaxLength++;

                indentMarkup = $"<Indent{preTabMaxLength}>";

                foreach (Match match in matches)
                {
                    lines.Add(match.Value.Replace("\t", indentMarkup) + "</Indent>");
                }
            }
            else
            {
                foreach (Match match in matches)
                {
                    lines.Add(match.Value);
                }
            }

            // Text without any non-empty line renders nothing.
            if (lines.Count == 0)
            {
                return;
            }

            string header = lines[0];
            int headerLength = CalcLineLength(header);
            // The block is as wide as its widest line, capped at BufferWidth, yet never narrower
            // than the header plus four columns for the spaces and filler around it.
            int blockLength = headerLength + 4;
            for (int i = 1; i < lines.Count; i++)
            {
                blockLength = Math.Max(blockLength, CalcLineLength(lines[i]));
            }
            blockLength = Math.Min(blockLength, Console.BufferWidth);
            blockLength = Math.Max(headerLength + 4, blockLength);

            // The two filler runs plus the header and its two spaces add up to blockLength.
            // Example: header 10, block 31: 9 left, 10 right, and 9 + 1 + 10 + 1 + 10 = 31.
            string indentSpaces = new string(fillerChar, (blockLength - headerLength - 2) / 2);
            string footerDashes = new string(fillerChar, (blockLength - headerLength - 1) / 2);
            // Header and footer use the color active at the block tag, since the nested call
            // starts from a new state.
            string color = state.Color.ToString();
            var sb = new StringBuilder();

            int startIndex = 0;
            if (makeHeaderAndFooter)
            {
                sb.AppendFormat("<LineStart><{2}>{0} {1} <{2}>{3}\r\n", indentSpaces,
                    header, color, footerDashes);
                startIndex = 1;
            }

            for (int i = startIndex; i < lines.Count; i++)
            {
                sb.AppendLine(lines[i]);
            }

            // Without a header and footer, this only moves to a new row.
            sb.AppendFormat("<LineStart><{0}>", color);
            if (makeHeaderAndFooter)
            {
                sb.Append(fillerChar, Math.Min(blockLength, Console.BufferWidth));
            }
            sb.Append("\n");

            WriteText(sb.ToString(), false);
        }

        /// <summary>
        /// Measures text as it would render, through a calc-only WriteText pass.
        /// </summary>
        private int CalcLineLength(string text)
        {
            return WriteText(text, true);
        }

        /// <summary>
        /// Keeps whitespace tokens and turns the escape into '&lt;'; every other tag becomes empty.
        /// </summary>
        private static string StripFormating(string text)
        {
            return m_formattingRegEx.Replace(text, m => m.Groups[2].Value == "<" ? "<" : m.Groups[1].Value);
        }

        /// <summary>
        /// Returns the plain text collected so far and starts a new buffer.
        /// </summary>
        public string GetAndClearOutputBuffer()
        {
            string result = m_outputLines.ToString();
            ClearBuffer();
            return result;
        }

        public int BufferMaxSize
        {
            get { return m_bufferMaxSize; }
            set { m_bufferMaxSize = value; }
        }

        public int BufferTruncSize
        {
            get { return m_bufferTruncSize; }
            set { m_bufferTruncSize = value; }
        }

        internal void ClearBuffer()
        {
            m_outputLines = new StringBuilder(20);
        }
        #endregion // Write and WriteLine overrides

        /// <summary>
        /// Console writer captured by the constructor; all visible output goes through it.
        /// </summary>
        static System.IO.TextWriter ConsoleOut;
    }
}
