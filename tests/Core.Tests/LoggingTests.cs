using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using Galbemex.Core.v2.Diagnostics.Log;
using Galbemex.Core.v2.Diagnostics.Log.Destinations;
using Galbemex.Core.v2.Diagnostics.Log.Format;
using Xunit;

// Trace and Debug listeners, the console and the licence manager are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Core.Tests
{
    public sealed class LoggingTests
    {
        [Fact]
        public void LogManager_HandsOutOneLoggerPerName()
        {
            Logger logger = LogManager.GetLogger("logging.test");

            Assert.Same(logger, LogManager.GetLogger("logging.test"));
            Assert.True(LogManager.ContainsLogger("logging.test"));
            Assert.Equal(Logger.ROOT, LogManager.GetLogger().Name);
        }

        [Fact]
        public void Logger_WritesEntriesAtOrAboveItsLevelToTraceAndRawFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "core-log-" + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(dir, "test.log");
            var lines = new StringWriter();
            var listener = new TextWriterTraceListener(lines);
            Trace.Listeners.Add(listener);
            try
            {
                var logger = new DefaultLoggerImpl("logging.levels") { SeverityLevel = Level.Info };
                var trace = TraceDestination.CreateDefault();
                trace.LogPattern = "{severity}:{message}";
                var raw = new RawLogDestination { Synchronization = true, LogPattern = "{severity#uc}|{message}|{categories}{newline}", File = file };
                logger.Destinations.Add(trace);
                logger.Destinations.Add(raw);

                logger.Debug("hidden");
                logger.Info("shown", null, new List<string> { "a", "b" });
                logger.Error("failed", new InvalidOperationException("boom"));

                Assert.DoesNotContain("hidden", lines.ToString());
                Assert.Contains("Info:shown", lines.ToString());
                Assert.Contains("Error:failed", lines.ToString());
                // The raw destination stamps the file name with its start time.
                string written = File.ReadAllText(Directory.GetFiles(dir, "test*.log")[0]);
                Assert.Contains("INFO|shown|:", written);
                Assert.Contains(":a:b:", written);
                Assert.Contains("ERROR|failed|", written);
            }
            finally
            {
                Trace.Listeners.Remove(listener);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Logger_RecordsTheCallSiteOfTheShortLogOverload()
        {
            var lines = new StringWriter();
            var listener = new TextWriterTraceListener(lines);
            Trace.Listeners.Add(listener);
            try
            {
                var logger = new DefaultLoggerImpl("logging.callsite");
                var trace = TraceDestination.CreateDefault();
                trace.LogPattern = "{callmethod}";
                logger.Destinations.Add(trace);

                logger.Log(Level.Info, "here");

                Assert.Contains(nameof(Logger_RecordsTheCallSiteOfTheShortLogOverload), lines.ToString());
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
        }

        [Fact]
        public void RawLogDestination_KeepsEntriesWhenTheArchiveMoveFails()
        {
            string dir = Path.Combine(Path.GetTempPath(), "core-log-" + Guid.NewGuid().ToString("N"));
            try
            {
                var raw = new RawLogDestination { Synchronization = true, RootLogPath = dir, ArchivePath = "Archive", File = "archive.log", ArchiveSize = 1, LogPattern = "{message}{newline}" };
                raw.DoWrite(new LogEntry(Level.Info, "first", null, null, null));
                // The archive folder is gone, so the rollover cannot move the full file away.
                Directory.Delete(Path.Combine(dir, "Archive"));
                raw.DoWrite(new LogEntry(Level.Info, "second", null, null, null));

                string written = File.ReadAllText(Directory.GetFiles(dir, "archive*.log")[0]);
                Assert.Contains("first", written);
                Assert.Contains("second", written);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DefaultLogFactory_ReadsAConfigurationThatNamesALoggerTwice()
        {
            var config = new System.Xml.XmlDocument();
            config.LoadXml("<logging>"
                + "<Logger xmlns=\"http://www.galbemex.com\"><Name>root</Name><SeverityLevel>Error</SeverityLevel></Logger>"
                + "<Logger xmlns=\"http://www.galbemex.com\"><Name>logging.twice</Name><SeverityLevel>Off</SeverityLevel></Logger>"
                + "<Logger xmlns=\"http://www.galbemex.com\"><Name>logging.twice</Name><SeverityLevel>Warning</SeverityLevel></Logger>"
                + "</logging>");
            var factory = new DefaultLogFactory();
            try
            {
                factory.SetLoggerConfiguration(config.DocumentElement);

                Assert.Equal(Level.Off, factory.CreateLogger("logging.twice").SeverityLevel);
            }
            finally
            {
                // The factory's map is shared: put the test directory's configuration back.
                var original = new System.Xml.XmlDocument();
                original.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logging.config"));
                factory.SetLoggerConfiguration(original.DocumentElement);
            }
        }

        [Fact]
        public void Destination_DropsEntriesOutsideItsLevelRange()
        {
            var lines = new StringWriter();
            var listener = new TextWriterTraceListener(lines);
            Trace.Listeners.Add(listener);
            try
            {
                var trace = DebugDestination.CreateDefault();
                trace.LogPattern = "{message}";
                trace.LowerServerityLevel = Level.Warning;
                trace.UpperServerityLevel = Level.Error;

                trace.DoWrite(new LogEntry(Level.Info, "info", null, null, null));
                trace.DoWrite(new LogEntry(Level.Important, "important", null, null, null));
                trace.DoWrite(new LogEntry(Level.Fatal, "fatal", null, null, null));

                Assert.Equal("important", lines.ToString().Trim());
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
        }

        [Fact]
        public void ConsoleDestination_ColorsBySeverity()
        {
            var output = new StringWriter();
            TextWriter old = Console.Out;
            Console.SetOut(output);
            try
            {
                var console = ConsoleDestination.CreateDefault();
                console.Synchronization = true;
                console.LogPattern = "{message}";
                console.DoWrite(new LogEntry(Level.Error, "bad", null, null, null));
                console.DoWrite(new LogEntry(Level.Warning, "careful", null, null, null));
            }
            finally
            {
                Console.SetOut(old);
            }
            Assert.Contains("bad", output.ToString());
            Assert.Contains("careful", output.ToString());
        }

        [Fact]
        public void Formatter_WritesSqlExceptions()
        {
            SqlException error = null;
            try
            {
                using (var connection = new SqlConnection("Data Source=127.0.0.1,1;Connect Timeout=2;User Id=x;Password=y"))
                    connection.Open();
            }
            catch (SqlException e)
            {
                error = e;
            }

            string text = LogFormatter.DetailToString(error, Formatting.Text);

            Assert.StartsWith("Message: " + error.Message + " Number: " + error.Number, text);
            Assert.Contains("Type   : System.Data.SqlClient.SqlException", text);
        }

        [Fact]
        public void Formatter_WritesExceptionsAndDbCommands()
        {
            var command = new SqlCommand("select * from t where id = @id");
            command.Parameters.AddWithValue("@id", 7);
            // Formatters are found by exact type; a host registers its concrete command type.
            var formatters = DetailFormatterLocator.GetInstance();
            formatters.TypeFormatterMap[typeof(SqlCommand)] = formatters.GetFormatter(typeof(System.Data.IDbCommand));

            Assert.Equal("Query: select * from t where id = @id\nParams: @id=7 \n", LogFormatter.DetailToString(command, Formatting.Text));
            string exception = LogFormatter.FormatMessage("{exception}", new LogEntry(Level.Error, "m", null, null, new InvalidOperationException("outer", new ArgumentException("inner"))), Formatting.Text);
            Assert.Contains("outer", exception);
            Assert.Contains("inner", exception);
        }
    }
}
