using System;
using Galbemex.Core.v2.Diagnostics.Log;

namespace Galbemex.Core.v2
{
    /// <summary>
    ///		Provides common methods for logging errors and exceptions.
    /// </summary>
    /// <remarks>
    /// This class provides common methods for logging errors and exceptions.
    /// </remarks>
    public static class ApplicationMonitor
    {
        /// <summary>
        /// Set once by the static constructor and never reassigned, so every method here logs to
        /// the same named logger.
        /// </summary>
        private static Logger m_log;
        static ApplicationMonitor()
        {
			// Touching Services here runs its static constructor first, which builds the context
			// and runs the configured setup delegate before this logger exists.
			m_log = Services.GetLogger("Galbemex.Core.ApplicationMonitor");
			// Registered once per process by the static constructor, so crashes reach the log only
			// after this class has been touched.
			AppDomain.CurrentDomain.UnhandledException+=new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        /// <summary>
        ///		Default logger for the application.
        /// </summary>
        public static Logger Log
        {
            get { return m_log; }
        }

        /// <summary>
        ///		Throws an exception.
        /// </summary>
        /// <param name="e">
        ///		The exception that will be thrown.
        /// </param>
        /// <exception cref="Exception">
        ///		Always throws <paramref name="e">e</paramref> 
        /// </exception>
        public static void ThrowException(Exception e)
        {
            // Logged at Debug, not Error, because callers that catch and handle the exception
            // should not flood the error log.
            m_log.Debug("Exception is being thrown", e);
            // Rethrowing with "throw e" resets the stack trace to this method, so the trace shows
            // ThrowException as the origin.
            throw e;
        }

        /// <summary>
        ///		Throws an specified using an <see cref="ApplicationException"/> exception that is automatically logged.
        /// </summary>
        /// <param name="text">
        ///		Specifies the contents of the <see cref="Exception.Message"/> property.
        /// </param>
        /// <param name="inner">
        ///		Specifies the contents of the <see cref="Exception.InnerException"/> property.
        /// </param>
        public static void ThrowException(string text, Exception inner)
        {
            ApplicationException e = new ApplicationException(text, inner);
            ThrowException(e);
        }

        /// <summary>
        ///		Throws an specified using an <see cref="ApplicationException"/> exception that is automatically logged.
        /// </summary>
        /// <param name="text">
        ///		Specifies the contents of the <see cref="Exception.Message"/> property.
        /// </param>
        public static void ThrowException(string text)
        {
            ThrowException(text, null);
        }

        /// <summary>
        ///		Throws an specified using an <see cref="ApplicationException"/> exception that is automatically logged.
        /// </summary>
        /// <param name="inner">
        ///		Specifies the contents of the <see cref="Exception.InnerException"/> property.
        /// </param>
        /// <param name="text">
        ///		Specifies the contents of the <see cref="Exception.Message"/> property.
        /// </param>
        /// <param name="args">
        ///		A list of parameters to expand into the formating <paramref name="text"/>.
        /// </param>
        public static void ThrowExceptionFormat(Exception inner, string text, params object[] args)
        {
            // A format string with braces but no matching args throws FormatException here, before
            // any exception is built or logged.
            text = string.Format(text, args);
            ApplicationException e = new ApplicationException(text, inner);
            ThrowException(e);
        }

        /// <summary>
        ///		Throws an specified using an <see cref="ApplicationException"/> exception that is automatically logged.
        /// </summary>
        /// <param name="text">
        ///		Specifies the contents of the <see cref="Exception.Message"/> property.
        /// </param>
        /// <param name="args">
        ///		A list of parameters to expand into the formating <paramref name="text"/>.
        /// </param>
        public static void ThrowExceptionFormat(string text, params object[] args)
        {
            ThrowExceptionFormat(null, text, args);
        }

        /// <summary>
        ///		Logs an exception that was discarded.
        /// </summary>
        /// <param name="e">
        ///		The exception that has been discarded.
        /// </param>
        public static void DiscardException(string context, Exception e)
        {
            // Logged as a warning so discarded exceptions stay visible without being treated as
            // failures.
            m_log.Warning(string.Format("Exception is being discarded: {0}", context), e);
        }
        /// <summary>
        /// Intentionally records nothing; use it where a discarded exception is expected and
        /// logging it would only add noise.
        /// </summary>
        public static void DiscardExceptionSilently(string context, Exception e)
        {
        }

        /// <summary>
        ///		Logs an exception that was discarded due to using the syntax "try..catch {}".
        /// </summary>
        /// <param name="ex">
        ///		The Exception that has been discarded.
        /// </param>
        public static void DiscardExceptionFormat(Exception ex, string text, params object[] args)
        {
            text = string.Format(text, args);
            DiscardException(text, ex);
        }

        /// <summary>
        ///		Logs a ToDo remark.
        /// </summary>
        /// <param name="who">
        ///		Who should do this.
        /// </param>
        /// <param name="description">
        ///		What shoul be done.
        /// </param>
        public static void ToDo(string who, string description)
        {
            m_log.Error(string.Format("ToDo({0}): {1}", who, description));
        }

        /// <summary>
        ///		Logs a ToDo remark.
        /// </summary>
        /// <param name="who">
        ///		A description of who should do this.
        /// </param>
        /// <param name="text">
        ///		A format string describing what should be done 
        /// </param>
        /// <param name="args">
        ///		A set of parameters to expand into <paramref name="text"/>.
        /// </param>
        public static void ToDoFormat(string who, string text, params object[] args)
        {
            text = string.Format(text, args);
            m_log.Error(string.Format("ToDo({0}): {1}", who, text));
        }

		/// <summary>
		/// sender is assumed non-null; a null sender would throw inside the crash handler and the
		/// crash would not be logged.
		/// </summary>
		public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
            string text = string.Format("An unhandled exception occurred. Source is {0}", sender.ToString());
			m_log.Fatal(text, e.ExceptionObject as Exception);
		}
	}
}
