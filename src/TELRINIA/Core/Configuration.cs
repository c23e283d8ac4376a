/*
 * Gives every caller one shared ARM360Configuration, loaded from the XML file on first access.
 */
using TELRINIA.ConfigurationManager;

namespace TELRINIA.Core
{
    /// <summary>
    /// The application-wide ARM360 settings, read once from ARM360Configuration.xml.
    /// </summary>
    public static class Configuration
    {
        private const string ARM360_CONFIG_FILE_NAME = "ARM360Configuration.xml";
        private static ARM360Configuration _arm360ApplicationConfig = null;

        public static ARM360Configuration ARM360ApplicationConfig
        {
            get
            {
                // If Load throws, the field stays null and the next access reads the file again.
                if (_arm360ApplicationConfig == null) _arm360ApplicationConfig = ARM360Configuration.Load(ARM360_CONFIG_FILE_NAME);
                return _arm360ApplicationConfig;
            }
        }
    }
}
