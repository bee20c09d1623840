/*
 * Loads the logging configuration from an XML file, keeps it in static fields and reloads it when
 * the file is written. The single instance is built when the type is first used. Its constructor
 * sets ConfigFile to the default file, which loads it at once, and only then creates the
 * FileSystemWatcher, so the watcher's filter starts on whichever file was actually read. Loading
 * picks an optional custom LogFactory type and assembly and a debug flag. GetLogFactory later
 * turns these into a factory and hands it the loaded XML, and two events tell subscribers about
 * reloads and file switches.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Galbemex.Core.v2.IO;

namespace Galbemex.Core.v2.Diagnostics.Log.Config
{
  public class LogConfigurator
  {
    private FileSystemWatcher m_configWatcher;

    private const string CONFIG_FILE = "logging.config";

    private FileInfo m_file;

    private static string m_logFactoryType;
    private static string m_logFactoryAssembly;
    private static XmlElement m_configXml;

    /// <summary>
    /// Stays true until a LogFactory element with both type and assembly attributes is read; only
    /// then does GetLogFactory try the custom factory.
    /// </summary>
    private bool m_defaultfactory = true;
    private bool m_debug = false;
    /// <summary>
    /// Serializes loads coming from the constructor, the setters and the watcher callback.
    /// </summary>
    private object m_configLock = new object();


    private LogConfigurator()
    {
      lock( m_configLock )
      {
        // Null selects the default file name. The setter loads the file while m_configWatcher is
        // still null, so the filter update in the loader is skipped here.
        ConfigFile = null;
        InitializeConfigWatch();
      }
    }

    internal FileSystemWatcher ConfigWatcher
    {
      get { return m_configWatcher; }
      set { m_configWatcher = value; }
    }

    private void InitializeConfigWatch()
    {
      m_configWatcher = new FileSystemWatcher();
      // Watches only the application base directory, without subdirectories, and raises Changed
      // only for writes to the file named in Filter.
      m_configWatcher.Path = AppDomain.CurrentDomain.BaseDirectory;
      m_configWatcher.NotifyFilter = NotifyFilters.LastWrite;
      m_configWatcher.IncludeSubdirectories = false;
      m_configWatcher.Changed += new FileSystemEventHandler( OnConfigurationChanged );
      m_configWatcher.Filter = m_file.Name;
      m_configWatcher.EnableRaisingEvents = true;
    }

    private void LoadConfiguration( FileInfo file, bool forceRead )
    {
      lock( m_configLock )
      {
        // The requested file is used when it exists. The application's own .config file is read
        // only when forceRead is set and the requested file is missing. Example: without
        // logging.config the constructor falls back to the .config file, but a watcher reload of a
        // deleted file reads nothing.
        if( System.IO.File.Exists( file.FullName ) )
        {
          GetConfigurationFromConfigFile( file );
        }
        else if( forceRead && System.IO.File.Exists( GetAppConfigFile() ) )
        {
          GetConfigurationFromConfigFile( new FileInfo( GetAppConfigFile() ) );
        }
      }
    }

    private void GetConfigurationFromConfigFile( FileInfo file )
    {
      FileStream configfs = null;

      try
      {
        using( configfs = System.IO.File.OpenRead( file.FullName ) )
        {
          XmlSerializer serializer = new XmlSerializer( typeof( System.Xml.XmlElement ) );
          XmlElement elem;
          // The document is read as a single XmlElement, its root element, so the tag searches
          // below cover all of its descendants.
          elem = ( XmlElement ) serializer.Deserialize( configfs );
          if( null != elem )
          {
            // Find custom LogFactory
            XmlNodeList logfactories = elem.GetElementsByTagName( "LogFactory" );
            // Only the first LogFactory element counts, and only if it has both attributes;
            // otherwise the default factory is used.
            if( logfactories != null && logfactories.Count > 0 &&
                logfactories.Item( 0 ) != null &&
                logfactories.Item( 0 ).Attributes[ "type" ] != null &&
                logfactories.Item( 0 ).Attributes[ "assembly" ] != null )
            {
              m_logFactoryType = logfactories.Item( 0 ).Attributes[ "type" ].Value;
              m_logFactoryAssembly = logfactories.Item( 0 ).Attributes[ "assembly" ].Value;

              m_defaultfactory = false;
            }
            else
            {
              m_defaultfactory = true;
            }

            // Find config for the logging namespace
            string configElement = typeof( LogManager ).Namespace;
            XmlNodeList debugmode = elem.GetElementsByTagName( configElement );
            if( debugmode != null &&
                debugmode.Count > 0 &&
                debugmode.Item( 0 ).Attributes[ "debug" ] != null &&
                ( "true".Equals( debugmode.Item( 0 ).Attributes[ "debug" ].Value
                                 , StringComparison.InvariantCultureIgnoreCase ) ||
                  "1".Equals( debugmode.Item( 0 ).Attributes[ "debug" ].Value
                              , StringComparison.InvariantCultureIgnoreCase ) ) )
            {
              // A matching element only switches debug on. A later file without the attribute
              // leaves Debug as it was.
              Debug = true;
            }
          }
          else
          {
            m_defaultfactory = true;
          }

          // Replaces the configuration handed to listeners and to GetLogFactory, even when it is
          // null.
          m_configXml = elem;

          // m_file follows the file actually read, so after a fallback the watcher follows the
          // .config file.
          m_file = file;
          if( m_configWatcher != null ) m_configWatcher.Filter = m_file.Name;

        }
      }
      catch( Exception e )
      {
        string errormessage = "LogConfigurator, GetConfigurationFromConfigFile: Unable to read from file:"
                              + file.FullName;
        System.Diagnostics.Debug.WriteLine( errormessage, e.Message + "\r\n" + e.StackTrace );
        // On a read or parse failure the previous m_configXml is kept but the custom factory is
        // turned off. The watcher stays on this file, so a corrected version is reloaded when it
        // is written.
        m_defaultfactory = true;
        m_file = file;
        if( m_configWatcher != null ) m_configWatcher.Filter = m_file.Name;
      }
      finally
      {
        if( configfs != null )
          configfs.Close();
      }
    }

    /// <summary>
    /// Sends Trace output to a text file under CommonApplicationData\Galbemex\&lt;app&gt;\Log.
    /// </summary>
    private void ConfigureInternalLog()
    {
      ///OBS ! Do not use the logger interface here as it may not be configured yet,
      ///      which may cause infinite recursive call! Use Trace instead

      string appPath = FilePath.ApplicationPath;
      // Trailing separators are trimmed first, so GetFileName returns the last folder name. An
      // application path ending in MyTool and a separator gives MyTool.
      string appName = Path.GetFileName( appPath.Trim( new char[] { Path.DirectorySeparatorChar } ) );

      //file system logfile in log directory
      string cs = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData );
      string logPath = Path.Combine( Path.Combine( Path.Combine( cs
                                                                 , "Galbemex" )
                                                   , appName )
                                     , "Log" );
      string iLogName = Path.Combine( logPath
                                      , "GalbemexLoggerInternalLog.txt" );
      var logger = new TextWriterTraceListener( iLogName );
      // Trace.Listeners is process-wide, so all Trace output from then on also goes to this file.
      Trace.Listeners.Add( logger );
      System.Diagnostics.Debug.AutoFlush = true;
    }

    private static string GetAppConfigFile()
    {
      // GetEntryAssembly can return null, for example when the process did not start from managed
      // code; the executing assembly is used then.
      Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
      AssemblyName assemblyName = assembly.GetName();
      var uri = new Uri( assemblyName.CodeBase );
      string file = Path.GetFileName(uri.LocalPath);
      // The config name is the assembly's file name plus .config, placed in the application root
      // directory. Example: MyTool.exe gives MyTool.exe.config.
      string configFile = Path.Combine( FilePath.ApplicationRootDirectory, file + ".config" );
      var fileInfo = new FileInfo( configFile );
      return fileInfo.FullName;
    }

    public delegate void ConfigurationContentChanged( XmlElement elem );
    public event ConfigurationContentChanged ConfigurationContentChangedEvent;

    public delegate void ConfigurationFileChanged( string ConfigurationFileFullPath, XmlElement elem );
    public event ConfigurationFileChanged ConfigurationFileChangedEvent;

    private void FireSettingChangedEvent()
    {
      if( ConfigurationContentChangedEvent != null )
      {
        ConfigurationContentChangedEvent.Invoke( m_configXml );
      }
    }

    internal void OnConfigurationChanged( object source, FileSystemEventArgs e )
    {
      FileInfo file = m_file;
      // Changed events for other files in the directory are ignored, and the path comparison
      // ignores case.
      if( e.FullPath.Equals( file.FullName,StringComparison.InvariantCultureIgnoreCase ) )
      {
        // TryEnter does not wait. The finally block calls Exit only if the lock was acquired.
        bool lockTaken = Monitor.TryEnter( m_configWatcher );
        try
        {
          //need to wait for the file to be written
          Thread.Sleep( 3000 );
          // forceRead is false, so a file that has vanished loads nothing, and listeners are still
          // sent the previous XML.
          LoadConfiguration( new FileInfo( e.FullPath ), false );
          FireSettingChangedEvent();
          Thread.Sleep( 3000 );
        }
        catch( Exception ex )
        {
          string errormessage = "LogConfigurator, OnConfigurationChanged: Error loading configuration from file:"
                                + e.FullPath;
          System.Diagnostics.Debug.WriteLine( errormessage, ex.Message + "\r\n" + ex.StackTrace );
        }
        finally
        {
          if( lockTaken )
            Monitor.Exit( m_configWatcher );
        }
      }
    }

    /// <summary>
    /// Get instance.
    /// </summary>
    public static LogConfigurator GetInstance()
    {
      return LogConfigurator.m_instance;
    }

    public string ConfigFile
    {
      get { return m_file.Name; }
      set
      {
        // A null or whitespace value selects logging.config, and a relative name is placed under
        // the application root directory.
        string temp = Path.Combine( FilePath.ApplicationRootDirectory
                                    , string.IsNullOrWhiteSpace( value ) ? CONFIG_FILE : value );

        m_file = new FileInfo( temp );

        LoadConfiguration( m_file, true );
        // The event carries whatever XML is loaded after the attempt, which is the previous one
        // when nothing could be read.
        if( ConfigurationFileChangedEvent != null )
        {
          ConfigurationFileChangedEvent.Invoke( m_file.FullName, m_configXml );
        }
      }
    }

    public string ConfigFileFullName
    {
      get { return m_file.FullName; }
      set
      {
        // Only null or empty selects the default here, and any other value is taken as the full
        // path.
        if( !string.IsNullOrEmpty( value ) )
        {
          m_file = new FileInfo( value );
        }
        else
        {
          m_file = new FileInfo( Path.Combine( FilePath.ApplicationRootDirectory, CONFIG_FILE ) );
        }

        LoadConfiguration( m_file, true );

        if( ConfigurationFileChangedEvent != null )
        {
          ConfigurationFileChangedEvent.Invoke( m_file.FullName, m_configXml );
        }
      }
    }

    public bool Debug
    {
      get { return m_debug; }
      set
      {
        m_debug = value;
        // Each assignment of true adds a trace listener for the internal log file.
        if( m_debug ) ConfigureInternalLog();
      }
    }

    /// <summary>
    /// If the custom factory cannot be loaded or created, the default factory is used; the returned
    /// factory is given the configuration through SetLoggerConfiguration.
    /// </summary>
    public ILogFactory GetLogFactory()
    {
      ILogFactory lf = null;
      // The custom type is tried only when the most recent load chose a custom factory.
      if( !m_defaultfactory && !string.IsNullOrEmpty( m_logFactoryType ) )
      {
        try
        {
          // LoadFrom takes the assembly attribute as a file path. Any exception from loading or
          // creating the type falls back to the default factory.
          Assembly a = Assembly.LoadFrom( m_logFactoryAssembly );
          // The 'as' cast gives null when the type is missing or does not implement ILogFactory;
          // the default factory is then used.
          lf = a.CreateInstance( m_logFactoryType ) as ILogFactory;
          if( lf == null )
            lf = new DefaultLogFactory();
        }
        catch( Exception e )
        {
          System.Diagnostics.Debug.WriteLine( "Error CreateInstance(" + m_logFactoryType + ", " + m_logFactoryType + ") : (2244) "
                                              , e.Message + "\r\n" + e.StackTrace );
          lf = new DefaultLogFactory();
        }
      }
      else
      {
        lf = new DefaultLogFactory();
      }

      // Every branch leaves lf set to a factory; m_configXml is null when no file was read.
      lf.SetLoggerConfiguration( m_configXml );
      return lf;
    }

    #region Singleton members

    /// <summary>
    /// Created once when the type is initialised; GetInstance returns this object, which is not
    /// reassigned.
    /// </summary>
    private static LogConfigurator m_instance = new LogConfigurator();

    #endregion Singleton members
  }
}
