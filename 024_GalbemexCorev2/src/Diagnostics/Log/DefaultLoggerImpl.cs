/*
 * A concrete logger that holds a list of destinations and writes each enabled entry to them in
 * list order. A destination that throws does not stop the others. When a LogConfigurator instance
 * exists at construction, the logger subscribes to its content-change event, and when that event
 * fires it asks the current LogManager factory to reload its settings. The DestinationArray
 * property is what XmlSerializer reads and writes, so the factory can build a logger's severity
 * and destinations from a Logger XML element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;

using Galbemex.Core.v2.Diagnostics.Log.Destinations;
using Galbemex.Core.v2.Diagnostics.Log.Config;

namespace Galbemex.Core.v2.Diagnostics.Log
{
	[Serializable]
        [XmlRoot("Logger", Namespace = "http://www.galbemex.com")]
	public class DefaultLoggerImpl : Logger, IDisposable
	{
		private List<DestinationSkeleton> m_destinationList = new List<DestinationSkeleton>();
		private LogConfigurator.ConfigurationContentChanged m_configurationContentChanged;
		private bool disposed = false;

		/// <summary>
		/// XmlSerializer needs this parameterless constructor, and it names the instance "root".
		/// </summary>
		public DefaultLoggerImpl() : this("root"){}

		public DefaultLoggerImpl(string name):base(name)
		{
			if(LogConfigurator.GetInstance() != null)
			{
				m_configurationContentChanged =
					new LogConfigurator.ConfigurationContentChanged(ReInitializeLogger);
				LogConfigurator.GetInstance().ConfigurationContentChangedEvent +=
					m_configurationContentChanged;
			}
		}

		/// <summary>
		/// The element argument is ignored. Settings come from whatever configuration the factory
		/// currently holds for this logger's name.
		/// </summary>
		public void ReInitializeLogger(XmlElement element)
		{
			LogManager.LogFactory.InitializeLogger(this);
		}

		public override void Log(Level level, string message, object messagedetail, List<string> categories, Exception exception)
		{
			if(IsEnabledForLevel(level))
			{				
                int threadId = -1;
				string threadName = null;
				threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
				threadName = System.Threading.Thread.CurrentThread.Name;
				// StackFrame(2) skips this method and its direct caller, so the recorded frame is
				// the caller's caller.
				this.Log(new LogEntry(level, message, messagedetail, categories, exception, new StackFrame(2, true), threadId, threadName));
			}
		}

		public override void Log(LogEntry entry)
		{
			if (IsEnabledForLevel(entry.SeverityLevel)) LogToDestinations(entry);
		}
		private void LogToDestinations(LogEntry entry)
		{
			if(entry == null)
			{
				throw new ArgumentNullException("LogEntry");
			}

			// A destination that throws is reported through Debug.WriteLine, and the loop goes on
			// to the next one. The level is checked again before each destination is written.
			foreach(IDestination destination in m_destinationList)
			{
				try
				{
					if (entry != null && IsEnabledForLevel(entry.SeverityLevel))
						destination.DoWrite(entry);
				}
#pragma warning disable 168
				catch(Exception ex)
				{
					string message = "DefaultLogFactory, LogToDestinations: Failed to log to destination with entry, " + entry.Message;
					System.Diagnostics.Debug.WriteLine(message, ex.Message + "\r\n" + ex.StackTrace);
				}
#pragma warning restore 168
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if(m_destinationList != null)
				{
					foreach(DestinationSkeleton destination in m_destinationList)
					{
						destination.Dispose();
					}
				}
				// Unsubscribing removes this logger's handler from the configurator event, so
				// later configuration changes no longer call ReInitializeLogger on it.
				if(LogConfigurator.GetInstance() != null)
				{
					LogConfigurator.GetInstance().ConfigurationContentChangedEvent -=
						m_configurationContentChanged;
				}
				disposed = true;
			}
		}

		~DefaultLoggerImpl()
		{
			Dispose(false);
		}

		#region Serialization Properties
		[XmlIgnore]
		public List<DestinationSkeleton> Destinations
		{
			get 
			{
				return this.m_destinationList;
			}
			set
			{
				this.m_destinationList = value;
			}
		}
		[XmlArray]
		[XmlArrayItem(typeof(RawLogDestination), ElementName = "RawLogDestination")]
		[XmlArrayItem(typeof(ConsoleDestination), ElementName = "ConsoleDestination")]
		[XmlArrayItem(typeof(DebugDestination), ElementName = "DebugDestination")]
		[XmlArrayItem(typeof(TraceDestination), ElementName = "TraceDestination")]
		[XmlArrayItem(typeof(EventLogDestination), ElementName = "EventLogDestination")]
		public DestinationSkeleton[] DestinationArray
		{
			get 
			{
				// The getter returns a new array on each call, so changing that array does not
				// change the logger's destinations.
				return this.m_destinationList.ToArray();
			}
			set
			{
				// The setter refills the existing list in place, so the order of the elements in
				// the XML becomes the order in which destinations are written.
				m_destinationList.Clear();
				foreach(DestinationSkeleton destination in value) m_destinationList.Add(destination);
			}
		}
		#endregion
	}
}
