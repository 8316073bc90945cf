/*
 * Holds four string settings that XmlSerializer maps to and from an XML document, each property
 * read from and written to a child element of the same name. SettingsManager fills one instance
 * from its settings file and writes it back after a change.
 */
using System.Xml.Serialization;

namespace dorveTor.Objects
{
    /// <summary>
    /// The root element of the file must be named Settings, or XmlSerializer refuses to deserialize
    /// it.
    /// </summary>
    [XmlRoot("Settings")]
    public class SettingsInfo
    {
        private string _AppCode;
        private string _HelpFilePath;
        private string _JalvaToRegistryHive;
        private string _ODBCDriverRegistryHive;
        #region Public Properties

        [XmlElement("AppCode")]
        public string AppCode {
            get { return _AppCode; }
            set { _AppCode = value; }
        }

        [XmlElement("HelpFilePath")]
        public string HelpFilePath {
            get { return _HelpFilePath; }
            set { _HelpFilePath = value; }
        }

        [XmlElement("JalvaToRegistryHive")]
        public string JalvaToRegistryHive {
            get { return _JalvaToRegistryHive; }
            set { _JalvaToRegistryHive = value; }
        }

        [XmlElement("ODBCDriverRegistryHive")]
        public string ODBCDriverRegistryHive {
            get { return _ODBCDriverRegistryHive; }
            set { _ODBCDriverRegistryHive = value; }
        }
        #endregion
    } // end class
} // end namespace
