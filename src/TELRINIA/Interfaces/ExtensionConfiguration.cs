/*
 * Loads an XML configuration file from the folder the assembly was loaded from and exposes its
 * sections as typed settings, a layer list and a name-to-value property table. GetConfiguration
 * does not fill the instance it is called on: it builds and returns a new one, so callers must
 * keep the returned object. Any section missing from the file leaves its defaults in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TELRINIA.Interfaces
{
    /// <summary>
    /// An extension's or the application's XML configuration file, read from beside the assembly.
    /// </summary>
    public class ExtensionConfiguration
    {
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly GeneralConfigurationClass _generalConfiguration = new GeneralConfigurationClass();
        private readonly ExtensionInfoClass _extensionInfo = new ExtensionInfoClass();
        private readonly List<string> _layers = new List<string>();

        public GeneralConfigurationClass GeneralConfiguration { get { return _generalConfiguration; } }

        public ExtensionInfoClass ExtensionInfo { get { return _extensionInfo; } }

        /// <summary>
        /// The layers the extension synchronizes.
        /// </summary>
        public List<string> Layers { get { return _layers; } }

        /// <summary>
        /// Reads the configuration file of that name beside the (not shadow-copied) assembly.
        /// </summary>
        public ExtensionConfiguration GetConfiguration(string fileName)
        {
            ExtensionConfiguration configuration = new ExtensionConfiguration();
            // CodeBase is a file URI, so it goes through Uri.LocalPath to become a local folder
            // path before the file name is joined to it.
            string path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ExtensionConfiguration).Assembly.CodeBase).LocalPath), fileName);
            XElement root = XDocument.Load(path).Root;

            XElement info = root.Element("ExtensionInfo");
            // ConfigFileName is set even when the ExtensionInfo element is missing, so it always
            // holds the name that was passed in.
            configuration._extensionInfo.ConfigFileName = fileName;
            if (info != null)
            {
                configuration._extensionInfo.Version = (string)info.Attribute("Version");
                configuration._extensionInfo.FileName = (string)info.Attribute("FileName");
            }

            XElement general = root.Element("GeneralConfiguration");
            if (general != null)
            {
                // The int? cast yields null for a missing attribute, giving 0, but a value that is
                // not an integer throws FormatException.
                configuration._generalConfiguration.SyncInterval = (int?)general.Attribute("SyncInterval") ?? 0;
                configuration._generalConfiguration.URL = (string)general.Attribute("URL") ?? "";
                configuration._generalConfiguration.Order = (int?)general.Attribute("Order") ?? 0;
            }

            // Layer children are gathered from every Layers element in document order, and
            // duplicate layer names are kept.
            configuration._layers.AddRange(root.Elements("Layers").Elements("Layer").Select(l => l.Value));
            // A later Property whose Name matches an earlier one, ignoring case, overwrites it,
            // and a Property with no Value attribute is stored as "".
            foreach (XElement property in root.Elements("Properties").Elements("Property"))
                configuration._properties[(string)property.Attribute("Name")] = (string)property.Attribute("Value") ?? "";
            return configuration;
        }

        /// <summary>
        /// The value of a property, looked up case-insensitively; "" when it is missing.
        /// </summary>
        public string GetStringProperty(string name)
        {
            string value;
            return _properties.TryGetValue(name, out value) ? value : "";
        }
    }

    /// <summary>
    /// Holds the GeneralConfiguration attributes: SyncInterval 0, URL "" and Order 0 remain when
    /// the element or an attribute is absent.
    /// </summary>
    public class GeneralConfigurationClass
    {
        public int SyncInterval { get; set; }
        public string URL { get; set; } = "";
        public int Order { get; set; }
    }

    /// <summary>
    /// Version and FileName stay null when the ExtensionInfo element or the attribute is absent.
    /// </summary>
    public class ExtensionInfoClass
    {
        public string Version { get; set; }
        public string ConfigFileName { get; set; }
        public string FileName { get; set; }
    }
}
