using System;
using System.Diagnostics;
using DraneTia.Shared.Properties;
using System.Globalization;
using System.IO;
using System.Text;

namespace DraneTia.Shared.Logging
{
    /// <summary>
    /// Wraps around the System.Diagnostics.Trace class with extra and easier formatting of log messages.
    /// Contains the log methods LogError, LogWarning, LogInformation, LogMessage and LogDebug.
    /// </summary>
    public static class MessageLogger
    {
        /// <summary>
        /// Computed on first use and cached for the life of the process.
        /// </summary>
        private static string _appName;

        #region Public static

        /// <summary>
        /// Logs the specified error message.
        /// </summary>
        /// <param name="ex">The exception causing the error.</param>
        public static void LogError(Exception ex)
        {
            // Every public log method catches everything and routes it to LogInternalFailure, so a
            // logging call never throws into the caller.
            try
            {
                LogError(ExceptionFormatter.FormatException(ex));
            }
            catch (Exception lex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(lex);
            }
        }

        /// <summary>
        /// Logs the specified error message.
        /// </summary>
        /// <param name="ex">The exception causing the error.</param>
        /// <param name="message">The message to log (passed as String.Format arguments)</param>
        /// <param name="args">Arguments to be used in the String.Format format string.</param>
        [Obsolete("Use the LogError method without message arguments and format the message in the calling code", true)]
        public static void LogError(Exception ex, string message, params object[] args)
        {
            try
            {
                LogError(ex, string.Format(CultureInfo.CurrentCulture, message, args));
            }
            catch (Exception lex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(lex);
            }
        }

        /// <summary>
        /// Logs the specified error message.
        /// </summary>
        /// <param name="ex">The exception causing the error.</param>
        /// <param name="message">The message to log.</param>
        public static void LogError(Exception ex, string message)
        {
            try
            {
                // The caller's text comes first, then the formatted exception starting on the next
                // line.
                LogError(message + "\n" + ExceptionFormatter.FormatException(ex));
            }
            catch (Exception lex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(lex);
            }
        }

        /// <summary>
        /// Logs the specified error message.
        /// </summary>
        /// <param name="message">The message to log (passed as String.Format arguments)</param>
        /// <param name="args">Arguments to be used in the String.Format format string.</param>
        [Obsolete("Use the LogError method without message arguments and format the message in the calling code", true)]
        public static void LogError(string message, params object[] args)
        {
            try
            {
                LogError(string.Format(CultureInfo.CurrentCulture, message, args));
            }
            catch (Exception ex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(ex);
            }
        }

        /// <summary>
        /// Logs the specified error message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public static void LogError(string message)
        {
            try
            {
                // A null message makes FormatMessage throw. The catch turns that into an
                // internal-failure entry instead.
                message = FormatMessage(message);
                Trace.TraceError(message);
            }
            catch (Exception ex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(ex);
            }
        }

        /// <summary>
        /// Logs the specified warning message.
        /// </summary>
        /// <param name="message">The message to log (passed as String.Format arguments)</param>
        /// <param name="args">Arguments to be used in the String.Format format string.</param>
        [Obsolete("Use the LogWarning method without message arguments and format the message in the calling code", true)]
        public static void LogWarning(string message, params object[] args)
        {
            try
            {
                LogWarning(string.Format(CultureInfo.CurrentCulture, message, args));
            }
            catch (Exception ex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(ex);
            }
        }
        
        /// <summary>
        /// Logs the specified warning message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public static void LogWarning(string message)
        {
            try
            {
                message = FormatMessage(message);
                Trace.TraceWarning(message);
            }
            catch (Exception ex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(ex);
            }
        }

        /// <summary>
        /// Logs the specified information message.
        /// </summary>
        /// <param name="message">The message to log (passed as String.Format arguments)</param>
        /// <param name="args">Arguments to be used in the String.Format format string.</param>
        [Obsolete("Use the LogInformation method without message arguments and format the message in the calling code", true)]
        public static void LogInformation(string message, params object[] args)
        {
            try
            {
                LogInformation(string.Format(CultureInfo.CurrentCulture, message, args));
            }
            catch (Exception ex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(ex);
            }
        }
        
        /// <summary>
        /// Logs the specified information message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public static void LogInformation(string message)
        {
            try
            {
                message = FormatMessage(message);
                Trace.TraceInformation(message);
            }
            catch (Exception ex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(ex);
            }
        }

        /// <summary>
        /// Logs the specified standard message.
        /// </summary>
        /// <param name="message">The message to log (passed as String.Format arguments)</param>
        /// <param name="args">Arguments to be used in the String.Format format string.</param>
        [Obsolete("Use the LogMessage method without message arguments and format the message in the calling code", true)]
        public static void LogMessage(string message, params object[] args)
        {
            try
            {
                LogMessage(string.Format(CultureInfo.CurrentCulture, message, args));
            }
            catch (Exception ex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(ex);
            }
        }
        
        /// <summary>
        /// Logs the specified standard message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        public static void LogMessage(string message)
        {
            try
            {
                message = FormatMessage(message);
                // Verbose output goes through TraceEvent so each listener receives the application
                // name as the source and Verbose as the event type.
                TraceEvent(TraceEventType.Verbose, 0, message);
            }
            catch (Exception ex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(ex);
            }
        }

        /// <summary>
        /// Logs the specified debug message.
        /// </summary>
        /// <param name="message">The message to log (passed as String.Format arguments)</param>
        /// <param name="args">Arguments to be used in the String.Format format string.</param>
        [Conditional("DEBUG")]
        [Obsolete("Use the LogDebug method without message arguments and format the message in the calling code", true)]
        public static void LogDebug(string message, params object[] args)
        {
            try
            {
                // empty method only calls are ignored by the compiler when this method is decorated with the
                // "Conditional("DEBUG")" attribute.
            }
            catch (Exception ex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(ex);
            }
        }
        
        /// <summary>
        /// Logs the specified debug message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        [Conditional("DEBUG")]
        public static void LogDebug(string message)
        {
            // Conditional("DEBUG") removes calls from callers compiled without DEBUG, and their
            // argument expressions are not evaluated either.
            try
            {
                message = FormatMessage(message);
                TraceEvent(TraceEventType.Verbose, 0, message);
            }
            catch (Exception ex)
            {
                // NEVER allow the logger to throw an exception!
                LogInternalFailure(ex);
            }
        }
        #endregion

        #region private static

        /// <summary>
        /// This is the last resort. A throw from here would escape from the catch blocks of the
        /// public methods, so everything is swallowed.
        /// </summary>
        private static void LogInternalFailure(Exception ex)
        {
            try
            {
                Trace.TraceError(FormatMessage(FormatInternalFailure(ex)));
            }
            catch
            {
                // e.g. when we can't access the eventlog.
                // Safeguard, we might end up here when some of the error-trace listeners throw an error.
            }
        }

        private static string FormatInternalFailure(Exception ex)
        {
            // Layout: a first line, the formatted exception, a blank line, then the methods that
            // led to the failed log call.
            return "Internal failure\n" +
                ExceptionFormatter.FormatException(ex) +
                "\n\nLog call stack:\n" + FormatCallStack();
        }

        private static string FormatMessage(string message)
        {
            // With the default of 4096, a 5000-character message keeps its first 4091 characters,
            // followed by a newline and "...". A limit below 5 makes Substring throw, and the
            // caller's catch then handles it.
            if (message.Length <= Settings.Default.MaxLogMessageLength) return message;
            else return message.Substring(0, Settings.Default.MaxLogMessageLength - 5) 
                + Environment.NewLine + "...";
        }

        private static string FormatCallStack()
        {
            // Skipping one frame leaves out FormatCallStack itself, so the list starts at its
            // caller.
            StackTrace stack = new StackTrace(1);
            StringBuilder sb = new StringBuilder();
            foreach (StackFrame frm in stack.GetFrames())
            {
                sb.AppendLine(MethodFormatter.GetMethodDescription(frm.GetMethod()));
            }
            return sb.ToString();
        }

        private static string AppName
        {
            get
            {
                if (_appName == null)
                {
                    // CAS: obtain access to Path variable of environment.
                    new System.Security.Permissions.EnvironmentPermission(
                           System.Security.Permissions.EnvironmentPermissionAccess.Read, "Path").Assert();
                    // The first command-line argument is the program path, and only its file name
                    // is kept. Two threads racing here both compute the same value.
                    _appName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
                }
                return _appName;
            }
        }

        private static void TraceEvent(TraceEventType eventType, int id, string message)
        {
            // One cache is shared by all listeners, so they all report the same event data for
            // this message.
            TraceEventCache eventInfo = new TraceEventCache();
            foreach (TraceListener listener in Trace.Listeners)
            {
                // A listener that does not declare itself thread-safe is serialised by locking on
                // the listener instance. Thread-safe listeners are called directly.
                if (!listener.IsThreadSafe)
                {
                    // protect non-thread safe listeners (the our RollingTextWriterTraceListener and the default listener are thread safe)
                    lock (listener)
                    {
                        listener.TraceEvent(eventInfo, AppName, eventType, id, message);
                        // Calling listeners directly skips the flushing Trace would do itself, so
                        // the AutoFlush setting is applied here by hand.
                        if (Trace.AutoFlush) listener.Flush();
                    }
                }
                else
                {
                    listener.TraceEvent(eventInfo, AppName, eventType, id, message);
                    if (Trace.AutoFlush) listener.Flush();
                }
            }
        }

        #endregion
    }
}
