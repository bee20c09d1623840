using System;
using System.Configuration;
using System.IO;
using Galbemex.Core.v2;
using Galbemex.Core.v2.Configuration;
using Galbemex.Core.v2.Patterns;
using Galbemex.Core.v2.Text;
using Xunit;

namespace Core.Tests
{
    public sealed class ConfigurationTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        [Fact]
        public void XmlConfiguration_SavesAndLoadsNodesAndSettings()
        {
            string path = Path.Combine(_dir, "sub", "app.config");
            using (var config = new XmlConfiguration(path))
            {
                config.Provider.GetConfiguration("db.main", true).SetString("host", "127.0.0.1");
                config.Provider.GetConfiguration("", true).SetInt("port", 5432);
                config.Save();
            }

            using (var loaded = XmlConfiguration.Load(path))
            {
                Assert.Equal("127.0.0.1", loaded.Provider.GetConfiguration("db.main").GetString("host"));
                Assert.Equal(5432, loaded.Provider.GetConfiguration("").GetInt("port", 0));
            }
            Assert.Contains("<node name=\"db\">", File.ReadAllText(path));
        }

        [Fact]
        public void XmlConfiguration_MissingFileOrBadXmlGivesEmptyProvider()
        {
            using (var missing = XmlConfiguration.Load(Path.Combine(_dir, "none.config")))
            {
                Assert.Null(missing.Provider.GetConfiguration("").GetString("x"));
            }
            var bad = XmlConfiguration.FromString("<galbemexSettings><setting name=\"a\">1<node");
            Assert.NotNull(bad.GetConfiguration("", true));
        }

        [Fact]
        public void XmlConfiguration_SavesAndReloadsUnderACustomRootName()
        {
            string path = Path.Combine(_dir, "custom.config");
            using (var config = XmlConfiguration.Load(path, "appSettings", '.'))
            {
                config.Provider.GetConfiguration("db", true).SetString("host", "127.0.0.1");
                config.Save();
            }

            using (var loaded = XmlConfiguration.Load(path, "appSettings", '.'))
            {
                Assert.Equal("127.0.0.1", loaded.Provider.GetConfiguration("db").GetString("host"));
            }
        }

        [Fact]
        public void XmlConfiguration_RefreshKeepsTheSettingsWhenTheFileIsHalfWritten()
        {
            string path = Path.Combine(_dir, "watched.config");
            using (var config = new XmlConfiguration(path))
            {
                config.Provider.GetConfiguration("db", true).SetString("host", "127.0.0.1");
                config.Save();
                File.WriteAllText(path, "<galbemexSettings><node name=\"db\"><setting name=\"host\">10.0.");

                Assert.False(config.Refresh());
                Assert.Equal("127.0.0.1", config.Provider.GetConfiguration("db").GetString("host"));
            }
        }

        [Fact]
        public void CombinedProvider_ReadsBackendsInOrderAndWritesToItsWriter()
        {
            var first = XmlConfiguration.FromString("<galbemexSettings><node name=\"a\"><setting name=\"k\">first</setting></node></galbemexSettings>");
            var second = new ConfigurationProviderInMemory("second");
            second.GetConfiguration("a", true).SetString("k", "second");
            second.GetConfiguration("a", true).SetString("only", "2");
            var combined = new ConfigurationProviderCombined("combined");
            combined.AddProviderLast(second);
            combined.AddProviderFirst(first);

            IConfigurationNode node = combined.GetConfiguration("a");
            Assert.Equal("first", node.GetString("k"));
            Assert.Equal("2", node.GetString("only"));

            node.SetString("k", "written");
            Assert.Equal("written", combined.GetConfiguration("a").GetString("k"));
            Assert.Equal("first", first.GetConfiguration("a").GetString("k"));
        }

        [Fact]
        public void ConfigurationWriter_WritesTheRootCommentAndSettings()
        {
            var provider = new ConfigurationProviderInMemory("p");
            provider.GetConfiguration("x", true).SetBool("on", true);
            var writer = new XmlConfigurationWriter { Configuration = provider.Configuration, RootNodeName = "root", Comments = "made by a test" };

            string xml = writer.AsString();

            Assert.Contains("<root>", xml);
            Assert.Contains("<!--made by a test-->", xml);
            Assert.Equal("True", writer.AsXmlDocument().SelectSingleNode("/root/node[@name='x']/setting[@name='on']").InnerText, StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void SectionHandler_ReadsItsSectionFromTheAppConfig()
        {
            Directory.CreateDirectory(_dir);
            string file = Path.Combine(_dir, "host.exe.config");
            File.WriteAllText(file,
                "<configuration><configSections><section name=\"galbemex\" type=\"Galbemex.Core.v2.Configuration.ConfigurationSectionHandler, Galbemex.Core.v2\"/></configSections>" +
                "<galbemex><node name=\"mail\"><setting name=\"server\">127.0.0.1</setting></node></galbemex></configuration>");
            var map = new ExeConfigurationFileMap { ExeConfigFilename = file };
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

            var section = (ConfigurationSectionHandler)configuration.GetSection("galbemex");

            Assert.Equal("127.0.0.1", section.Data.GetConfiguration("mail").GetString("server"));
        }

        [Fact]
        public void Services_GiveConfigurationLoggerAndContext()
        {
            Assert.NotNull(Services.GetConfiguration("services.test"));
            Assert.NotNull(Services.GetLogger("services.test"));
            Assert.NotNull(Services.Context);
        }

        public interface ILocatorTestService { }
        public class LocatorTestService : ILocatorTestService { }

        [Fact]
        public void ServiceLocator_KeepsRegistrationsWhenInitializedAgain()
        {
            var service = new LocatorTestService();
            ServiceLocator.Instance.RegisterService<ILocatorTestService, LocatorTestService>(service);
            ServiceLocator.Instance.Initialize();

            Assert.Same(service, ServiceLocator.Instance.GetService<ILocatorTestService>());
        }

        public class MailSettings : PropertyGenerator
        {
            public virtual string Server { get; set; } = "localhost";
            public virtual string Port { get; set; } = "25";
        }

        [Fact]
        public void TypedSettings_ReadAndWriteThroughTheSettings()
        {
            var vars = new Variables(false) { VariableDelimiter = '%' };
            vars.SetString("mail.Server", "127.0.0.1");
            var settings = PropertyGenerator.Create(new MailSettings(), vars, "mail");

            Assert.Equal("127.0.0.1", settings.Server);
            Assert.Equal("25", settings.Port);

            settings.Port = "2525";
            Assert.Equal("2525", vars.GetString("mail.Port"));
            Assert.Equal("2525", settings.Port);
            Assert.Same(settings, settings.Proxy);
            Assert.Equal("smtp://127.0.0.1", settings.Evaluate("smtp://%mail.Server%"));
        }

        public interface IMailSettings : IPropertyGenerator
        {
            string Server { get; set; }
        }

        public class MailSettingsImplementation : PropertyGenerator, IMailSettings
        {
            public string Server { get; set; } = "localhost";
        }

        [Fact]
        public void TypedSettings_ReadAndWriteThroughAnInterface()
        {
            var vars = new Variables(false);
            vars.SetString("mail.Server", "127.0.0.1");
            var settings = PropertyGenerator.Create<IMailSettings>(new MailSettingsImplementation(), vars, "mail");

            Assert.Equal("127.0.0.1", settings.Server);
            settings.Server = "10.0.0.1";
            Assert.Equal("10.0.0.1", vars.GetString("mail.Server"));
            Assert.Same(settings, settings.Proxy);
        }

        [Fact]
        public void Settings_ConvertTypedValues()
        {
            var settings = new ConfigurationProviderInMemory("s").GetConfiguration("", true);
            var when = new DateTime(2024, 2, 29, 13, 5, 0);
            settings.SetDateTime("when", when);
            settings.SetString("bad", "x");

            Assert.Equal(when, settings.GetDateTime("when", DateTime.MinValue));
            Assert.Equal(7, settings.GetInt("bad", 7));
            Assert.True(settings.Exist("bad"));
            Assert.True(settings.Delete("bad"));
            Assert.False(settings.Exist("bad"));
        }
    }
}
