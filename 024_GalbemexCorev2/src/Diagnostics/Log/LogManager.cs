/*
 * Static registry that hands out one cached Logger per name and creates missing ones through the
 * current ILogFactory. The static constructor subscribes to the LogConfigurator's file-change and
 * content-change events and takes its first factory from the configurator. On either event the
 * cache is emptied, the factory is fetched again and given the new XML, so loggers requested
 * afterwards are built from the new settings. It also keeps a name-keyed table of formatter
 * extenders.
 */
using System;
using System.Xml;
using System.Collections.Concurrent;
using System.Collections.Generic;

using Galbemex.Core.v2.Diagnostics.Log.Config;

namespace Galbemex.Core.v2.Diagnostics.Log
{
	public static class LogManager
	{
		#region Initialization code

		static LogManager()
		{
			m_contentEventhandler = new LogConfigurator.ConfigurationContentChanged(ConfigurationContentChanged);
			LogConfigurator.GetInstance().ConfigurationContentChangedEvent += m_contentEventhandler;
			m_fileEventhandler = new LogConfigurator.ConfigurationFileChanged(ConfigurationFileChanged);
			LogConfigurator.GetInstance().ConfigurationFileChangedEvent += m_fileEventhandler;
			m_logFactory = LogConfigurator.GetInstance().GetLogFactory();
			m_initialized = true;
		}
		#endregion

		#region Private Variables

		private static ILogFactory m_logFactory;
        private static ConcurrentDictionary<string, Logger> m_logTable =
					new ConcurrentDictionary<string, Logger>();
		private static bool m_initialized = false;
		private static LogConfigurator.ConfigurationFileChanged m_fileEventhandler;
		private static LogConfigurator.ConfigurationContentChanged m_contentEventhandler;
		private static Dictionary<string, ILogFormatterExtender> m_logExtenders =
			new Dictionary<string, ILogFormatterExtender>();

		internal static bool Initialized
		{
			get { return m_initialized; }
		}

		#endregion
		#region Accessor/Mutator


		/// <summary>Retrieve the current <c>ILogFactory</c> </summary>
		public static ILogFactory LogFactory
		{
			get { return m_logFactory; }
			set { SetLogFactory(value); }
		}

		/// <summary>LogFactory setter method </summary>
		public static void SetLogFactory(ILogFactory factory)
		{
			if(factory == null)
			{
				throw new ArgumentNullException("ILogFactory cannot be null");
			}
			m_logFactory = factory;
		}

		#endregion

		#region GetLogger functions
		/// <summary>
		/// Retrieve the root <c>Logger</c>.
		/// </summary>
		public static Logger GetLogger()
		{
            return GetLogger(null);
		}

		/// <summary>
		/// Retrieve a <c>Logger</c> object with the given <paramref name="name"/>. If it does not
		/// exist yet, the log is created and the table is updated with the newly
		/// created <c>Logger</c> instance.
		/// </summary>
		public static Logger GetLogger(string name)
		{
			// A null or empty name maps to Logger.ROOT, so GetLogger(), GetLogger(null) and
			// GetLogger("") all return the same cached logger.
			string loggerName = string.IsNullOrEmpty(name) ? Logger.ROOT : name;
            Logger log;
			if (!m_logTable.TryGetValue(loggerName, out log) || log==null)
			{
                log = m_logFactory.CreateLogger(loggerName);
                // If another thread stored this name first, TryAdd leaves the table unchanged, and
                // this call still returns the logger it just created.
                m_logTable.TryAdd(loggerName, log);
			}
			return log;
		}

		public static void DisposeLogger(string name)
		{
			string loggerName = string.IsNullOrEmpty(name) ? Logger.ROOT : name;
            Logger log;
			if(m_logTable.TryGetValue(loggerName, out log) && log!=null)
			{
				IDisposable logimpl = log as IDisposable;
				// Only disposable loggers are disposed and removed; any other logger stays in the
				// table.
				if(logimpl != null)
				{
                    Logger l;
					logimpl.Dispose();
                    m_logTable.TryRemove(loggerName, out l);
				}
			}
		}

		public static void Clear()
		{
			// This removes entries without disposing them, and later GetLogger calls create new
			// loggers.
			m_logTable.Clear();
		}

		public static int Count
		{
			get { return m_logTable.Count;} 
		}

		public static Logger[] GetAllLoggers()
		{
			Logger[] log = new Logger[m_logTable.Count];
			m_logTable.Values.CopyTo(log, 0);
			return log;
		}

		public static string[] GetAllLoggerNames()
		{
			string[] logNames = new string[m_logTable.Keys.Count];
			m_logTable.Keys.CopyTo(logNames, 0);
			return logNames;
		}
		
		public static bool ContainsLogger(string loggerName)
		{
			return m_logTable.ContainsKey(loggerName);
		}
		#endregion

		#region About Extensions
		public static void AddLogFormatterExtender(string name, ILogFormatterExtender extender)
		{
			// Like Dictionary.Add, this throws if the name is already registered.
			m_logExtenders.Add(name,extender);
		}

		public static ILogFormatterExtender GetLogFormatterExtender(string name)
		{
			ILogFormatterExtender extender = null;
			if (m_logExtenders.ContainsKey(name))
			{
				extender = m_logExtenders[name];
			}
			return extender;
		}
		
		public static string[] GetLogFormatterExtenderNames()
		{
			string[] names = new string[m_logExtenders.Keys.Count];
			m_logExtenders.Keys.CopyTo(names,0);
			return names;
		}
		#endregion

		#region ConfigurationEvent
		public static void ConfigurationFileChanged(string file, XmlElement element)
		{
			// Because the cache is emptied first, new requests use the new configuration. Loggers
			// obtained before the change keep their old settings unless they reload themselves.
			Clear();
			LogFactory = LogConfigurator.GetInstance().GetLogFactory();
			LogFactory.SetLoggerConfiguration(element);
		}

		/// <summary>
		/// Takes the same steps as the file handler, for a content change that comes without a file
		/// name.
		/// </summary>
		public static void ConfigurationContentChanged(XmlElement element)
		{
			Clear();
			LogFactory = LogConfigurator.GetInstance().GetLogFactory();
			LogFactory.SetLoggerConfiguration(element);
		}
		#endregion
	}
}
