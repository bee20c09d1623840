using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// The interactive console reads keys from a terminal, so the helper application (ConsoleHost,
    /// built on AppConsoleApplicationBase) runs in a pseudo terminal made by script(1) and the
    /// test types into it.
    /// </summary>
    public sealed class AppConsoleTests
    {
        private sealed class Terminal : IDisposable
        {
            private readonly Process _process;
            private readonly StringBuilder _output = new StringBuilder();

            public Terminal(string arguments)
            {
                string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConsoleHost.exe");
                var start = new ProcessStartInfo("script", "-qec \"stty cols 250 rows 50; TERM=xterm mono " + host + " " + arguments + "\" /dev/null")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                };
                _process = Process.Start(start);
                new Thread(() =>
                {
                    var buffer = new char[1024];
                    int read;
                    while ((read = _process.StandardOutput.Read(buffer, 0, buffer.Length)) > 0)
                        lock (_output) _output.Append(buffer, 0, read);
                }) { IsBackground = true }.Start();
            }

            /// <summary>What the terminal shows, without its control sequences.</summary>
            public string Text
            {
                get { lock (_output) return Regex.Replace(_output.ToString(), "\x1b(\\[[0-9;?]*[a-zA-Z]|[=>])", ""); }
            }

            public void Type(string keys, string expected, int times = 1)
            {
                _process.StandardInput.Write(keys);
                _process.StandardInput.Flush();
                Assert.True(SpinWait.SpinUntil(() => Regex.Matches(Text, Regex.Escape(expected)).Count >= times, 15000), "missing \"" + expected + "\" in:\n" + Text);
            }

            public void Dispose()
            {
                if (!_process.WaitForExit(5000)) _process.Kill();
                _process.Dispose();
            }
        }

        [Fact]
        public void Console_RunsCommandLineAndTypedCommandsWithHistoryAndTabCompletion()
        {
            using (var terminal = new Terminal("-greet:first"))
            {
                terminal.Type("", "Type 'help' for help");
                Assert.Contains("Hello first!", terminal.Text);
                Assert.Contains("Started.", terminal.Text);

                terminal.Type("greet world\r", "Hello world!");
                // Arrow up brings back the last command.
                terminal.Type("\x1bOA\r", "Hello world!", 2);
                terminal.Type("gre\t te\t l\t\r", "Hello team lead!");
                terminal.Type("greet friendX\x7f\r", "Hello friend!");
                terminal.Type("help\r", "greet <name>");
                terminal.Type("nosuch\r", "Error - Unknown command: nosuch");
                terminal.Type("quit\r", "Greeter closing.");
                Assert.Contains("Stopped.", terminal.Text);
            }
        }

        [Fact]
        public void Console_WritesColourTagsInLowerCase()
        {
            using (var terminal = new Terminal(""))
            {
                terminal.Type("", "Type 'help' for help");
                terminal.Type("greet <green>world</green>\r", "Hello world!");
                terminal.Type("quit\r", "Stopped.");
            }
        }

        [Fact]
        public void SavedBufferKeepsTheTextsSpacesAndLineBreaksWithoutTheMarkup()
        {
            string file = Path.GetTempFileName();
            using (var terminal = new Terminal(""))
            {
                terminal.Type("", "Type 'help' for help");
                terminal.Type("greet big world\r", "Hello big world!");
                terminal.Type("no<such\r", "Error - Unknown command: no<such");
                terminal.Type("buffer.save " + file + "\r", "Buffer contents written");
                terminal.Type("quit\r", "Stopped.");
            }
            string saved = File.ReadAllText(file);
            Assert.Contains(Environment.NewLine + "Hello big world!" + Environment.NewLine, saved);
            Assert.Contains(Environment.NewLine + "Error - Unknown command: no<such" + Environment.NewLine, saved);
            File.Delete(file);
        }
    }
}
