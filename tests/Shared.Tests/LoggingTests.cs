using System;
using System.Diagnostics;
using System.IO;
using DraneTia.Shared.Logging;
using Xunit;

namespace DraneTia.Shared.Tests
{
    public class LoggingTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, so parallel runs never share a log file. Dispose
        /// deletes the folder recursively.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "shared-log-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        private static void ThrowWrapped(string name)
        {
            try
            {
                throw new FileNotFoundException("missing " + name);
            }
            catch (Exception ex)
            {
                // The message contains a CRLF and wraps the FileNotFoundException. The log
                // therefore has to hold a multi-line message as well as the inner exception under
                // "Caused by:".
                throw new InvalidOperationException("Cannot load\r\nthe file", ex);
            }
        }

        private static Exception Caught(Action action)
        {
            try { action(); } catch (Exception ex) { return ex; }
            // Returns null when the action does not throw.
            return null;
        }

        [Fact]
        public void MessageLoggerWritesFormattedErrorsToTheRollingLog()
        {
            string path = Path.Combine(_folder, "app.log");
            var listener = new RollingTextWriterTraceListener(path);
            Trace.Listeners.Add(listener);
            try
            {
                MessageLogger.LogError(Caught(() => ThrowWrapped("a.txt")));
                MessageLogger.LogWarning("disk almost full");
            }
            finally
            {
                // Trace.Listeners is process-wide, so the listener is always removed, even when
                // logging throws. Disposing it releases the file before ReadAllText opens it.
                Trace.Listeners.Remove(listener);
                listener.Dispose();
            }

            string log = File.ReadAllText(path);
            Assert.Contains("Cannot load", log);
            Assert.Contains("at DraneTia.Shared.Tests.LoggingTests.ThrowWrapped(String name)", log);
            Assert.Contains("Caused by:", log);
            Assert.Contains("System.IO.FileNotFoundException at DraneTia.Shared.Tests.LoggingTests.ThrowWrapped(String name) (missing a.txt)", log);
            Assert.Contains("disk almost full", log);
        }

        [Fact]
        public void ExceptionFormatterSkipsWrappersAndAddsTheChosenDetails()
        {
            var inner = Caught(() => ThrowWrapped("b.txt"));
            // Minimal output starts with the inner message, so the formatter passes over the
            // TargetInvocationException wrapper.
            var wrapped = new System.Reflection.TargetInvocationException(inner);

            string minimal = ExceptionFormatter.FormatException(wrapped, ExceptionDetails.Minimal);
            Assert.StartsWith("Cannot load\r\nthe file", minimal);
            Assert.DoesNotContain("StackTrace", minimal);

            Assert.Contains("StackTrace" + Environment.NewLine, ExceptionFormatter.FormatException(inner, ExceptionDetails.StackTrace));
            Assert.Contains("Exception.Details" + Environment.NewLine + inner, ExceptionFormatter.FormatException(inner, ExceptionDetails.Full));
        }

        [Fact]
        public void RollingListenerMovesTheFullFileAsideAndKeepsLogging()
        {
            string path = Path.Combine(_folder, "roll.log");
            using (var listener = new RollingTextWriterTraceListener(path + ", MaxLogSize=1, MaxLogAge=5"))
            {
                // The 1500 characters go past MaxLogSize=1. The next write moves the file aside as
                // roll_*.log, and roll.log starts again holding only that later line.
                listener.WriteLine(new string('x', 1500));
                listener.WriteLine("after the roll");
            }

            var rolled = Directory.GetFiles(_folder, "roll_*.log");
            Assert.Single(rolled);
            Assert.Contains(new string('x', 1500), File.ReadAllText(rolled[0]));
            Assert.Equal("after the roll" + Environment.NewLine, File.ReadAllText(path));
        }
    }
}
