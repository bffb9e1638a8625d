using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ValbeZa.Settings.Sessions
{
    /// <summary>
    /// Texts of the application's configuration by section and key, read from AppConfiguration.xml beside the
    /// program's parts: &lt;configuration&gt;&lt;section name="..."&gt;&lt;add key="..." value="..."/&gt;.
    /// </summary>
    internal sealed class AppConfigurationProvider
    {
        public const string FileName = "AppConfiguration.xml";

        private static AppConfigurationProvider _instance;
        private readonly XDocument _document;

        private AppConfigurationProvider(string path)
        {
            _document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("configuration"));
        }

        public static AppConfigurationProvider Instance()
        {
            return _instance ?? (_instance = new AppConfigurationProvider(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName)));
        }

        /// <summary>
        /// The value of the key in the section, or null when either is missing.
        /// </summary>
        public string GetValue(string section, string key)
        {
            return _document.Root.Elements("section").Where(s => (string)s.Attribute("name") == section)
                .Elements("add").Where(a => (string)a.Attribute("key") == key)
                .Select(a => (string)a.Attribute("value")).FirstOrDefault();
        }
    }
}
