/*
 * Carries one log event from the logger to its destinations. It holds the severity, the message,
 * an optional detail object and exception, the categories, the capture time, a stack frame for the
 * call site, and the calling thread's id and name. Every field can be changed afterwards through
 * its property.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Diagnostics;

namespace Galbemex.Core.v2.Diagnostics.Log
{
	/// <summary>
	/// Provides read/write access to LogEntry class.
	/// </summary>
    [Serializable]
		[XmlRoot(Namespace = "http://www.galbemex.com")]
	public class LogEntry
	{
		private  List<string> m_categories;
		private  object m_objDetail;
		private  string m_message;
		private  Level m_severityLevel;
		private  DateTime m_dateTime;
		private  Exception m_thrownException;
		private  StackFrame m_stackFrame;
		private  int m_threadId;
		private string m_threadName;

		public LogEntry(Level level, string message, object messagedetail, List<string> categories, Exception exception)
		{
			m_severityLevel = level;
			m_objDetail = messagedetail;
			m_message = message;
			m_categories = categories;
			m_thrownException = exception;
			// The timestamp is local time taken when the entry is built, not when a destination
			// writes it.
			m_dateTime = DateTime.Now;
			// StackFrame(2) skips this constructor and the method that called it. The thread id is
			// -1 and the name is empty because this overload does not capture the thread.
			m_stackFrame = new StackFrame(2, true);
            m_threadId = -1;
			m_threadName = "";
		}

		public LogEntry(Level level, string message, object messagedetail, List<string> categories, Exception exception, StackFrame frame, int threadId, string threadName)
		{
			m_severityLevel = level;
			m_objDetail = messagedetail;
			m_message = message;
			m_categories = categories;
			m_thrownException = exception;
			m_dateTime = DateTime.Now;
			// In this overload the caller supplies the frame and the thread data, as Logger and
			// DefaultLoggerImpl do.
			m_stackFrame = frame;
			m_threadId = threadId;
			m_threadName = threadName;
		}

		public List<string> Categories
		{
			get { return m_categories; }
			set { m_categories = value; }
		}

		public DateTime Timestamp
		{
			get { return m_dateTime; }
			set { m_dateTime = value; }
		}

		public Level SeverityLevel
		{
			get { return m_severityLevel; }
			set { m_severityLevel = value; }
		}

		public string Message
		{
			get { return m_message; }
			set { m_message = value; }
		}

		public object ObjectDetail
		{
			get { return m_objDetail; }
			set { m_objDetail = value; }
		}

		public Exception ThrownException
		{
			get { return m_thrownException; }
			set { m_thrownException = value; }
		}

		public StackFrame CallingMethodInfo
		{
			get { return m_stackFrame; }
			set { m_stackFrame = value; }
		}

		public int ThreadId
		{
			get { return m_threadId; }
			set { m_threadId = value; }
		}

		public string ThreadName
		{
			get { return m_threadName; }
			set { m_threadName = value; }
		}
	}
}
