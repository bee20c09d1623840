/*
 * Loads settings from an XML file into an in-memory provider, writes them back, and can watch the
 * file so that edits are reloaded. A file has a root element (galbemexSettings by default) holding
 * "setting" elements, each with a name attribute and a text value, and nested "node" elements with
 * a name attribute. Deserialize turns these into hierarchical node paths, and Serialize writes
 * them out again. The constructor loads the file once. Turning on AutoRefresh starts a
 * FileSystemWatcher whose change events call Refresh, which parses the file into a temporary
 * provider and brings the live root node into line with it.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;
using System.Reflection;
using Galbemex.Core.v2.Collections;
using Galbemex.Core.v2.IO;

namespace Galbemex.Core.v2.Configuration
{
    /// <summary>
    /// Loading and saving of Galbemex XML configuration files.   Provides an in memory provider that holds the content.
    /// </summary>
    public class XmlConfiguration : ConfigurationSource, IDisposable
    {
        private ConfigurationProviderInMemory m_provider;
        public readonly static string DefaultRootNodeName = "galbemexSettings";
        public readonly static char DefaultLevelSeparator = '.';
        string m_rootNodeName;

        public XmlConfiguration(String path)
            : this(path, null, DefaultLevelSeparator)
        {
        }

        
        string m_xmlPath;
        FileSystemWatcher m_fileWatcher;
        private char m_levelSeparator = DefaultLevelSeparator;

        public XmlConfiguration(String path, string rootNodeName, char levelSeparator)
        {
            m_levelSeparator = levelSeparator;
            // The path is made absolute before anything else, so the directory check, the provider
            // name, the watcher and Save all use the same full path.
            m_xmlPath = FilePath.ConvertToFullPath(path);

                // FORM: make sure the path exists
            string dir = FilePath.GetDirectoryName(m_xmlPath);
            // The directory is created up front because FileSystemWatcher.Path requires an
            // existing directory, and a later Save needs somewhere to write even if the file is
            // new.
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

            m_provider = new ConfigurationProviderInMemory("XML:" + m_xmlPath, m_levelSeparator);
            // The resolved root name is kept so that Refresh and Save use the same root element as
            // the first load.
            if (String.IsNullOrEmpty(rootNodeName)) rootNodeName = DefaultRootNodeName;
            m_rootNodeName = rootNodeName;
            // A missing file leaves the provider empty without an error; parse failures are passed
            // to ApplicationMonitor.DiscardException inside LoadInto.
            LoadInto(m_xmlPath, m_provider, rootNodeName, m_levelSeparator);
            m_provider.Source = this;
        }

        public static IConfigurationProvider FromString(string content)
        {
            return FromString(content, null, DefaultLevelSeparator);
        }

        public static IConfigurationProvider FromString(string content, string rootNodeName, char levelSeparator)
        {
            IConfigurationProvider provider = new ConfigurationProviderInMemory("FromString", levelSeparator);
            StringReader sr = new StringReader(content);
            // A null rootNodeName is replaced by DefaultRootNodeName inside LoadInto.
            LoadInto(sr, provider, rootNodeName, levelSeparator);
            return provider;
        }

        /// <summary>
        /// Load and return a file into an in memory configuration 
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static IConfigurationProvider LoadProvider(String path)
        {
            // The wrapper is disposed at once; since its Dispose only releases the file watcher,
            // which Load never starts, the returned provider stays usable.
            using (XmlConfiguration xml = Load(path))
                return xml.Provider;
        }


        public static XmlConfiguration Load(string path)
        {
            XmlConfiguration xml = new XmlConfiguration(path);
            return xml;
        }
        public static XmlConfiguration Load(string path, string rootNodeName, char levelSeparator)
        {
            XmlConfiguration xml = new XmlConfiguration(path, rootNodeName, levelSeparator);
            return xml;
        }


        /// <summary>
        /// The content of the xmlConfiguration
        /// </summary>
        public ConfigurationProviderInMemory Provider
        {
            get { return m_provider; }
        }

        void ClearWatch() 
        {
            if (m_fileWatcher == null) return;
            // Events are only switched off, and the watcher is kept so that a later SetWatch can
            // switch them back on.
            m_fileWatcher.EnableRaisingEvents = false;

        }

        void SetWatch()
        {
            if (m_fileWatcher != null)
            {
                m_fileWatcher.EnableRaisingEvents = true;
                return;
            }

            // Watches the file's directory, filtered to the file's name and to last-write changes
            // only. FileSystemWatcher raises Changed on thread-pool threads, so Refresh runs
            // concurrently with other code.
            m_fileWatcher = new System.IO.FileSystemWatcher();

            string dirname = System.IO.Path.GetDirectoryName(m_xmlPath);
            string filename = System.IO.Path.GetFileName(m_xmlPath);
            m_fileWatcher.Path = dirname;
            m_fileWatcher.NotifyFilter = NotifyFilters.LastWrite;
            m_fileWatcher.Filter = filename;
            m_fileWatcher.Changed += OnChanged;
            m_fileWatcher.EnableRaisingEvents = true;
            // refresh immediately -- just in case the file has changed since we last looked at it
            Refresh();
        }

        public override bool AutoRefresh
        {
            // True only after SetWatch and until ClearWatch or Dispose.
            get { return m_fileWatcher != null && m_fileWatcher.EnableRaisingEvents; }
            set { if (value) SetWatch(); else ClearWatch(); }
        }

        protected IConfigurationProvider Read()
        {
            IConfigurationProvider newContent = new ConfigurationProviderInMemory("temporary " + m_provider.Name, m_levelSeparator);
            // A missing file yields an empty provider, so a Refresh after the file is deleted
            // brings the live configuration to empty.
            if (!File.Exists(m_xmlPath)) return newContent;
            string data;
            try
            {
                data = ReaderWriterLockedFile.ReadTextFile(m_xmlPath);
                // The whole text is parsed once as a check. A partly written or malformed file
                // then makes Read return null, and Refresh leaves the current settings untouched
                // instead of loading only part of the file.
                using (XmlReader check = XmlReader.Create(new StringReader(data)))
                    while (check.Read()) { }
            }
            catch (Exception)
            {
                return null;
            }
            LoadInto(new StringReader(data), newContent, m_rootNodeName, m_levelSeparator);
            return newContent;
        }

        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            Refresh();
        }

        // reload the XML file and work out what has changed
        public bool Refresh()
        {
            IConfigurationProvider newContent = Read();
            // An unreadable file counts as no change.
            if (newContent == null) return false;

            IConfigurationNode newNode = newContent.Configuration;
            IConfigurationNode oldNode = m_provider.Configuration;
            // The live root node is brought into line with the freshly read one, and that call
            // reports whether anything differed.
            bool changed = oldNode.UpdateTo(newNode);

            return changed;
        }


        #region Loading data into xmlConfiguration
        public static void LoadInto(String path, IConfigurationProvider provider, string rootNodeName, char levelSeparator)
        {
            // A missing file is skipped silently and leaves the provider as it was.
            if (!File.Exists(path)) return;
            string data = ReaderWriterLockedFile.ReadTextFile(path);
            StringReader sr = new StringReader(data);
            LoadInto(sr, provider, rootNodeName, levelSeparator);
        }

        public static void LoadInto(TextReader text, IConfigurationProvider provider, string rootNodeName, char levelSeparator)
        {
            // Example: the default root name matches "<GalbemexSettings>" too, because the
            // comparison below ignores case.
            if (String.IsNullOrEmpty(rootNodeName)) rootNodeName = DefaultRootNodeName;
            try
            {
                using (XmlReader xml = XmlReader.Create(text))
                {
                    // Move to the configuration root element.
                    xml.MoveToContent();
                    // Empty input has no content node, so nothing is loaded.
                    if (xml.NodeType == XmlNodeType.None) return;
                    while (xml.NodeType != XmlNodeType.Element || String.Compare(xml.Name, rootNodeName, true) != 0)
                    {
                        // If the text ends before a matching root element appears, the provider is
                        // left unchanged.
                        if (!xml.Read()) return;
                    }

                    Deserialize(xml, provider, levelSeparator);                    
                }
            }
            catch (Exception e)
            {
                // Settings read before the error stay in the provider, because Deserialize writes
                // into it as it goes.
                ApplicationMonitor.DiscardException("Failed to LoadXml", e);
            }

        }
        #endregion

        /// <summary>
        /// saves the coll to the XML file from which it was loaded
        /// </summary>
        public void Save()
        {
            // Writes the root node under the root element name resolved at construction.
            XmlConfiguration.Save(m_xmlPath, Provider.Configuration, m_rootNodeName);
        }

        #region Saving data from xmlConfiguration
        public static void Save(String path, IConfigurationProvider coll)
        {
            Save(path, coll.Configuration);
        }

        public static void Save(String path, IConfigurationNode coll)
        {
            Save(path, coll, null);
        }

        private static void Save(String path, IConfigurationNode coll, string rootNodeName)
        {
            try
            {
                path = FilePath.ConvertToFullPath(path);
                // The whole document is built in memory first and then written in a single call,
                // so a serialization error never leaves a half-written file.
                StringBuilder sb = new StringBuilder(4000);
                StringWriter sw = new StringWriter(sb);
                Save(sw, coll, rootNodeName);

                ReaderWriterLockedFile.WriteTextFile(path, sb.ToString());
            }
            catch (Exception e)
            {
                // The error is wrapped with the full path and passed to
                // ApplicationMonitor.ThrowException.
                ApplicationMonitor.ThrowException(new ApplicationException(String.Format("Failed to save to XML file {0}", path), e));
            }
        }

        public static void Save(TextWriter text, IConfigurationNode coll, string rootNodeName)
        {
            XmlWriterSettings wrSettings = new XmlWriterSettings();
            wrSettings.Indent = true;
            XmlWriter writer = XmlWriter.Create(text, wrSettings);
            XmlConfigurationWriter wr = new XmlConfigurationWriter();
            wr.RootNodeName = rootNodeName;
            wr.Configuration = coll;

            writer.WriteStartDocument();
            Save(writer, wr);
            writer.WriteEndDocument();

            writer.Close();
        }

        internal static void Save(XmlWriter writer, XmlConfigurationWriter wr)
        {

            writer.WriteStartElement(wr.RootNodeName);
            // The optional comment is written first inside the root element, before any settings.
            if (!String.IsNullOrEmpty(wr.Comments))
                writer.WriteComment(wr.Comments);
            
            Serialize(writer, wr.Configuration);
            writer.WriteEndElement();
        }



        public static void Save(TextWriter text, IConfigurationProvider coll, string rootNodeName)
        {
            Save(text, coll.Configuration, rootNodeName);
        }

        public static void Save(TextWriter text, IConfigurationProvider coll)
        {
            Save(text, coll, null);
        }
        #endregion

        #region Serializing
        #region Deserializing
        /// <summary>
        /// After the reader has read in the 'DefaultRoot' element, we are positioned inside that element, and this method is called to
        /// merge in the XML data.   
        /// </summary>
        public static void Deserialize(XmlReader reader, IConfigurationProvider coll, char levelSeparator)
        {
            Deserialize(reader, "", coll, levelSeparator);
        }

        public static void Deserialize(XmlReader reader, string fullName, IConfigurationProvider coll, char levelSeparator)
        {
            // The node for this level is created even if the element turns out to hold no
            // settings.
            IConfigurationNode node = coll.GetConfiguration(fullName, true);
            bool positioned = false;
            // ReadElementContentAsString leaves the reader on the node after the setting, so
            // positioned skips the next Read once. Example: with two settings in a row, calling
            // Read after the first would step over the start tag of the second.
            while (positioned || reader.Read())
            {
                positioned = false;
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        string nodeName = reader.GetAttribute("name");
                        if (reader.Name == "node")
                        {
                            // An empty node element has no end tag, so recursing into it would
                            // attach the following siblings to it; it is skipped and no node is
                            // created for it.
                            if (reader.IsEmptyElement)
                                break;
                            // The child's path is the current path joined with the name attribute
                            // by the provider's Naming.
                            string name = coll.Naming.MergeNameParts(fullName, nodeName);
                            Deserialize(reader, name, coll, levelSeparator);
                        }
                        else if (reader.Name == "setting")
                        {
                            string val = reader.ReadElementContentAsString();
                            node.SetString(nodeName, val);
                            // the reader already stands on the node after the setting
                            positioned = true;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // The end element is left unconsumed: a recursive caller's next Read steps
                        // past it, and ConfigurationSectionHandler calls ReadEndElement.
                        return;
                }
            }

        }
        #endregion
        #region Serializing

        /// <summary>
        /// Given a xml writer that is positioned INSIDE the 'DefaultRootNodeName' element, serialize the provider
        /// into the Xml.
        /// </summary>
        public static void Serialize(XmlWriter writer, IConfigurationProvider prov)
        {
            Serialize(writer, prov.Configuration);
        }

        public static void Serialize(XmlWriter writer, IConfigurationNode node)
        {
            // Settings are written before child nodes; the loader accepts either order.
            foreach (ConfigurationSettingsEntry entry in node.Entries)
            {
                writer.WriteStartElement("setting");
                writer.WriteAttributeString("name", entry.Name);
                // when writing XML, it is vital that we use WriteValue and do not
                // WriteString.
                writer.WriteValue(entry.StringValue);
                writer.WriteEndElement();
            }
            foreach (IConfigurationNode childNode in node.Children)
            {
                // Empty child nodes produce no element.
                if (childNode.IsEmpty)
                    continue;

                writer.WriteStartElement("node");
                writer.WriteAttributeString("name", childNode.Name);
                Serialize(writer, childNode);
                writer.WriteEndElement();
            }
        }
        #endregion
        #endregion Serializing

        #region IDisposable Members

        public string XmlPath
        {
            get { return m_xmlPath; }
        }

        public  void Dispose(bool dispose)
        {
            // When called from the finalizer, the watcher object is not touched and only the
            // reference is dropped.
            if (dispose && m_fileWatcher != null)
                m_fileWatcher.Dispose();
            m_fileWatcher = null;

        }

        public void Dispose()
        {
            Dispose(true);
        }

        ~XmlConfiguration()
        {
            Dispose(false);
        }

        #endregion

        /// <summary>
        /// Returns the full path of the configuration file named after the executing assembly
        /// in the application root directory.
        /// </summary>
        public static String AppConfigFile
        {
            get
            {
                // GetExecutingAssembly returns the assembly that contains this class, so the file
                // name comes from that assembly's simple name plus ".config".
                Assembly currentAssm = Assembly.GetExecutingAssembly();
                string assname = currentAssm.GetName().Name;
                string appconfig = Path.Combine(FilePath.ApplicationRootDirectory, assname+".config"); ;

                FileInfo fi = new FileInfo(appconfig);
                return fi.FullName;
            }
        }
    }
}
