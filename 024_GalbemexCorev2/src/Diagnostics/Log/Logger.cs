/*
 * Abstract base for loggers. It stores a required name and a severity threshold, and turns each
 * convenience call (Log, Debug, Info, Warning, Error, Fatal) into a LogEntry passed to the
 * abstract Log(LogEntry). Each call checks the level before building the entry, so a disabled
 * level costs no stack walk or allocation. GetLogEntry adds the logger's own name to the
 * categories and captures the calling thread and the call-site frame.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Galbemex.Core.v2.Diagnostics.Log
{
	[Serializable]
	[XmlRoot(Namespace = "http://www.galbemex.com")]
	public abstract class Logger:ILog
	{
		/// <summary>
		/// This is the name used when no logger name is given, and it is also the key that
		/// LogManager and the factory look up for default settings.
		/// </summary>
		public const String ROOT="root";
		private String m_name;
		/// <summary>
		/// A new logger starts at Level.All until configuration sets SeverityLevel.
		/// </summary>
		private Level m_level = Level.All;

		/// <summary>
		/// Subclasses implement both overloads, and every convenience method below goes only
		/// through Log(LogEntry).
		/// </summary>
		public abstract void Log(Level level, String message, Object messagedetail,List<string> categories, Exception exception);

		public abstract void Log(LogEntry message);



		#region Configuration Properties
		[XmlElement]
		public virtual String Name {get {return m_name;} }
		[XmlElement]
		public virtual Level SeverityLevel {get {return m_level;} set{ m_level = value;}}
		#endregion

		protected Logger(String name) 
		{
			// Empty names are rejected as well as null, with ArgumentNullException in both cases.
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("Logger Name cannot be null");
			}

			m_name = name;
		}

        /// <summary>
        /// Returns true if given severity are enabled by logger configuration.
        /// Severity will enabled if same or more severe that current Level. E.g.
        /// current logger level are Level.Info, and IsEnabledForLevel(Level.Debug)
        /// would return false.
        /// </summary>
        /// <param name="level">Severity level to be evaluated.</param>
        /// <returns>True if severity level defined is enabled in current Logger, otherwise false.</returns>
		public virtual bool IsEnabledForLevel(Level level)
		{
			// A level is enabled when its underlying value is at least the threshold's, so raising
			// SeverityLevel silences everything below it. The result depends on the order of the
			// Level values.
			return (int)m_level <= (int)level;
		}

		#region Log
		#region Define Levels
		/// <summary>
		/// A skip of 2 is used here, as in the other overloads, so the caller frame is the one
		/// recorded in CallingMethodInfo.
		/// </summary>
		public void Log(Level level, String message) 
		{
			// The level is tested before GetLogEntry runs, so a disabled call returns without
			// capturing a stack frame or touching the categories list.
			if (IsEnabledForLevel(level)) this.Log(GetLogEntry(level, message, null, null, null, 2));
		}

		public void Log(Level level, String message, Object messagedetail) 
		{
			if (IsEnabledForLevel(level)) this.Log(GetLogEntry(level, message, messagedetail, null, null, 2));
		}

		public void Log(Level level, String message, Object messagedetail, Exception ex) 
		{
			if (IsEnabledForLevel(level)) this.Log(GetLogEntry(level, message, messagedetail, null, ex, 2));
		}

		public void Log(Level level, String message, Object messagedetail, List<string> categories) 
		{
			if (IsEnabledForLevel(level)) this.Log(GetLogEntry(level, message, messagedetail, categories, null, 2));
		}
		#endregion

		#region Debug
		public void Debug(String message) 
		{
			// Every Debug overload passes Level.Debug and fills the arguments it lacks with null,
			// and GetLogEntry supplies the categories list when it is null.
			if (IsEnabledForLevel(Level.Debug)) this.Log(GetLogEntry(Level.Debug, message, null, null, null, 2));
		}

		public void Debug(String message, Object messagedetail) 
		{
			if (IsEnabledForLevel(Level.Debug)) this.Log(GetLogEntry(Level.Debug, message, messagedetail, null, null, 2));
		}

		public void Debug(String message, Exception ex) 
		{
			if (IsEnabledForLevel(Level.Debug)) this.Log(GetLogEntry(Level.Debug, message, null, null, ex, 2));
		}

		public void Debug(String message, List<string> categories) 
		{
			if (IsEnabledForLevel(Level.Debug)) this.Log(GetLogEntry(Level.Debug, message, null, categories, null, 2));
		}

		public void Debug(String message, Object messagedetail, List<string> categories) 
		{
			if (IsEnabledForLevel(Level.Debug)) this.Log(GetLogEntry(Level.Debug, message, messagedetail, categories, null, 2));
		}

		public void Debug(String message, Object messagedetail, List<string> categories, Exception exception) 
		{
			if (IsEnabledForLevel(Level.Debug)) this.Log(GetLogEntry(Level.Debug, message, messagedetail, categories, exception, 2));
		}

		#endregion

		#region Info
		public void Info(String message) 
		{
			// The Info overloads mirror the Debug ones, except that there is no overload taking
			// only a message and categories.
			if (IsEnabledForLevel(Level.Info)) this.Log(GetLogEntry(Level.Info, message, null, null, null, 2));
		}

		public void Info(String message, Object messagedetail) 
		{
			if (IsEnabledForLevel(Level.Info)) this.Log(GetLogEntry(Level.Info, message, messagedetail, null, null, 2));
		}

		public void Info(String message, Exception ex) 
		{
			if (IsEnabledForLevel(Level.Info)) this.Log(GetLogEntry(Level.Info, message, null, null, ex, 2));
		}

		public void Info(String message, Object messagedetail, List<string> categories) 
		{
			if (IsEnabledForLevel(Level.Info)) this.Log(GetLogEntry(Level.Info, message, messagedetail, categories, null, 2));
		}

		public void Info(String message, Object messagedetail, List<string> categories, Exception exception) 
		{
			if (IsEnabledForLevel(Level.Info)) this.Log(GetLogEntry(Level.Info,message, messagedetail, categories, exception, 2));
		}

		#endregion

		#region Warning
		public void Warning(String message) 
		{
			// Warning, Error and Fatal follow the same pattern with their own level, and each
			// offers the same five overloads as Info.
			if (IsEnabledForLevel(Level.Warning)) 
                this.Log(GetLogEntry(Level.Warning, message, null, null, null, 2));
		}

		public void Warning(String message, Object messagedetail) 
		{
			if (IsEnabledForLevel(Level.Warning)) 
                this.Log(GetLogEntry(Level.Warning, message, messagedetail, null, null, 2));
		}

		public void Warning(String message, Exception ex) 
		{
			if (IsEnabledForLevel(Level.Warning)) 
                this.Log(GetLogEntry(Level.Warning, message, null, null, ex, 2));
		}

		public void Warning(String message, Object messagedetail, List<string> categories) 
		{
			if (IsEnabledForLevel(Level.Warning)) 
                this.Log(GetLogEntry(Level.Warning, message, messagedetail, categories, null, 2));
		}
	
		public void Warning(String message, Object messagedetail, List<string> categories, Exception exception) 
		{
			if (IsEnabledForLevel(Level.Warning)) 
                this.Log(GetLogEntry(Level.Warning, message, messagedetail, categories, exception, 2));
		}
		#endregion

		#region Error
		public void Error(String message) 
		{
			if (IsEnabledForLevel(Level.Error)) 
                this.Log(GetLogEntry(Level.Error, message, null, null, null, 2));
		}

		public void Error(String message, Object messagedetail) 
		{
			if (IsEnabledForLevel(Level.Error)) 
                this.Log(GetLogEntry(Level.Error, message, messagedetail, null, null, 2));
		}

		public void Error(String message, Exception ex) 
		{
			if (IsEnabledForLevel(Level.Error)) 
                this.Log(GetLogEntry(Level.Error, message, null, null, ex, 2));
		}

		public void Error(String message, Object messagedetail, List<string> categories) 
		{
			if (IsEnabledForLevel(Level.Error)) 
                this.Log(GetLogEntry(Level.Error, message, messagedetail, categories, null, 2));
		}

		public void Error(String message, Object messagedetail, List<string> categories, Exception exception) 
		{
			if (IsEnabledForLevel(Level.Error)) 
                this.Log(GetLogEntry(Level.Error, message, messagedetail, categories, exception, 2));
		}
		#endregion

		#region Fatal
		public void Fatal(String message) 
		{
			if (IsEnabledForLevel(Level.Fatal)) 
                this.Log(GetLogEntry(Level.Fatal, message, null, null, null, 2));
		}

		public void Fatal(String message, Object messagedetail) 
		{
			if (IsEnabledForLevel(Level.Fatal)) 
                this.Log(GetLogEntry(Level.Fatal, message, messagedetail, null, null, 2));
		}

		public void Fatal(String message, Exception ex) 
		{
			if (IsEnabledForLevel(Level.Fatal)) 
                this.Log(GetLogEntry(Level.Fatal, message, null, null, ex, 2));
		}

		public void Fatal(String message, Object messagedetail, List<string> categories) 
		{
			if (IsEnabledForLevel(Level.Fatal)) 
                this.Log(GetLogEntry(Level.Fatal, message, messagedetail, categories, null, 2));
		}
		public void Fatal(String message, Object messagedetail, List<string> categories, Exception exception) 
		{
			if (IsEnabledForLevel(Level.Fatal)) 
                this.Log(GetLogEntry(Level.Fatal, message, messagedetail, categories, exception, 2));
		}
		#endregion
		#endregion

		/// <summary>
		/// frameskip counts frames above this method: 0 is GetLogEntry itself, 1 is the public
		/// wrapper such as Debug, and 2 is the code that called the wrapper, which is the value
		/// every wrapper passes.
		/// </summary>
		private LogEntry GetLogEntry(Level level, 
			String message, Object messagedetail, List<string> categories, Exception exception, int frameskip)
		{
            // The caller's list is changed in place. Logging with categories ["db"] on a logger
            // named "orders" leaves the caller's list as ["db", "orders"], and a list that already
            // holds "orders" does not get a second copy.
            if (categories != null && !categories.Contains(this.Name)) 
                categories.Add(this.Name);
			if (categories == null)
			{
				// With no list given, a new list holding only the logger's name is used, so every
				// entry built here carries at least one category.
				categories = new List<string>();
				categories.Add(this.Name);
			}
		
			int threadId = -1;
			string threadName = null;
			// Thread data comes from the thread that made the logging call, and the name is null
			// for an unnamed thread.
			threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
			threadName = System.Threading.Thread.CurrentThread.Name;
            // The frame is built with file information requested, so file and line are filled in
            // when symbol files are available.
            return new LogEntry(level, message, messagedetail, categories, exception, new StackFrame(frameskip, true), threadId, threadName);
		}
	}

}
