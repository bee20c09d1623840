using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.IO;

using Galbemex.Core.v2.Diagnostics.Log.Destinations;

namespace Galbemex.Core.v2.Diagnostics.Log
{
	/// <summary>
	/// Creates a DefaultLoggerImp instance.
	/// 
	/// If there is no configuration data is defined, then the DefaultLoggerImp are initialized 
	/// with default values. 
	/// 
	/// If the configuration data exists, the default configuration is loaded and override by 
	/// the named logger configuration data. If the name doesn't match any named configuration, then 
	/// named logger will be initialized with defautl configuration data.
	/// </summary>
	public class DefaultLogFactory : ILogFactory
	{
		// Provides the Key to xmlNode hashtable.
		private static Hashtable m_nameMap = Hashtable.Synchronized(new Hashtable());
		
		/// <summary>
		/// A logger whose name has a configuration node gets that configuration. Otherwise it gets
		/// the root configuration, or a raw destination if there is no root node. A level of Off
		/// always ends with no destinations.
		/// </summary>
		public virtual Logger CreateLogger(String name)
		{
			// Create the logger instance
			DefaultLoggerImpl defaultLogger = new DefaultLoggerImpl(name);

			// Initializes the logger.
			if(m_nameMap[name] != null)
			{
				// The node may set a level but list no destinations. The check below then adds a
				// raw destination so that an enabled logger still writes somewhere.
				InitializeLogger(defaultLogger, name);

				// have to check that there are any destinations added event though there are configuration data. 
				if(defaultLogger.Destinations.Count == 0 && defaultLogger.SeverityLevel != Level.Off)
				{
					defaultLogger.Destinations.Add(RawLogDestination.CreateDefault());
				}
			}
			else
			{
				InitializeDefault(defaultLogger);
			}

			//clear destinations if severitylevel is off
			if(defaultLogger.SeverityLevel == Level.Off)
			{
				// Destinations are disposed before the list is cleared, so an Off logger holds no
				// open resources.
				foreach(IDestination destination in defaultLogger.Destinations)
					if(destination is IDisposable)
						((IDisposable)destination).Dispose();
				defaultLogger.Destinations.Clear();
			}
				
			return defaultLogger;
		}
	
		/// <summary>
		/// A null element leaves the current map untouched. Any other element replaces the whole
		/// map.
		/// </summary>
		public virtual void SetLoggerConfiguration(XmlElement elem)
		{
			if(elem != null)
			{
				m_nameMap.Clear();
				XmlNodeList loggerElements = elem.GetElementsByTagName("Logger");
				foreach(XmlNode node in loggerElements)
				{
					// The map key is the text of the node's Name child, not the node's own tag
					// name. A Logger node without a Name child is skipped.
					if(!string.IsNullOrEmpty(node.Name))
					{
						// looking for the Name element.
						XmlNode logger = node.FirstChild;
						// Name may appear at any position among the child nodes, so every sibling
						// is scanned.
						while(logger != null && !"Name".Equals(logger.Name)){logger = logger.NextSibling;}
						if(logger != null && "Name".Equals(logger.Name) && !m_nameMap.ContainsKey(logger.InnerText))
							m_nameMap.Add(logger.InnerText, node);
					}
				}
			}
		}

		/// <summary>
		/// Debug is set first as the fallback. A root node that sets its own level overrides it.
		/// </summary>
		private void InitializeDefault(DefaultLoggerImpl logger)
		{
			logger.SeverityLevel = Level.Debug;
			// Default logger has not been defined
			if(m_nameMap[Logger.ROOT] == null)
			{
				// Initialize with default value.
				RawLogDestination rawDestination = RawLogDestination.CreateDefault();
				// The logger name is appended so that each unconfigured logger's default
				// destination has a distinct name.
				rawDestination.Name = rawDestination.Name + ":" +  logger.Name;
				logger.Destinations.Add(rawDestination);
			}
			else
			{
				// Initialize with default logger.
				InitializeLogger(logger, Logger.ROOT);
			}
		}

		public virtual void InitializeLogger(Logger logger)
		{
			InitializeLogger(logger, logger.Name);
		}

		/// <summary>
		/// The logger must be a DefaultLoggerImpl, or the cast below throws. A name with no node
		/// leaves the logger unchanged.
		/// </summary>
		private void InitializeLogger(Logger logger, string loggerName)
		{
			if(logger == null)
			{
				throw new ArgumentNullException("Logger name parameter cannot be null");
			}
			XmlNode loggerNode = (XmlNode)m_nameMap[loggerName];
			if(loggerNode != null)
			{
				XmlSerializer logSerializer = new XmlSerializer(typeof(DefaultLoggerImpl));
				StringReader reader = null;
				try
				{
					// The stored node is serialized back to text and deserialized into a temporary
					// logger. Only its level and destination list are copied into the target.
					reader = new StringReader(loggerNode.OuterXml);
					DefaultLoggerImpl logImpl = (DefaultLoggerImpl) logSerializer.Deserialize(reader);
					((DefaultLoggerImpl)logger).SeverityLevel = logImpl.SeverityLevel;
					((DefaultLoggerImpl)logger).Destinations  = logImpl.Destinations;
				}
				finally
				{
					if (reader != null)
					{
						reader.Close();
					}
				}
			}
		}
	}
}
