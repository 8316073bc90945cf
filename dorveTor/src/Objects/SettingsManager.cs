/*
 * Loads settings from an XML file into a SettingsInfo once, during construction, and answers every
 * getter from that in-memory copy afterward. SetAppCode changes the copy and at once rewrites the
 * whole file through SaveXmlData, using the path kept by the constructor. Loading and saving both
 * turn a failure to open the file into a new exception whose message, taken from the resources,
 * includes the path.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using dorveTor.My.Resources;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using dorveTor.Utils;

namespace dorveTor.Objects
{
    public class SettingsManager
    {
        private SettingsInfo m_objSettingsInfo;
        private string m_strFilePath;
        /// <summary>
        /// The base directory has no trailing separator, so one is inserted before the settings
        /// file name from the application settings.
        /// </summary>
        public SettingsManager() : this(Utils.Utils.GetBaseDirectoryWithOutSeparatorChar() + Conversions.ToString(Path.DirectorySeparatorChar) + My.MySettingsProperty.Settings.SettingsFile)
        {
        }

        /// <summary>
        /// The path is stored before the open attempt so the error message can name it. If the file
        /// cannot be opened or parsed, the constructor throws.
        /// </summary>
        public SettingsManager(string FilePath) {
            FileStream fileStream = null;
            m_strFilePath = FilePath;

            try {
                try {
                    fileStream = new FileStream(FilePath, FileMode.Open);
                }
                catch (Exception ex) {
                    ProjectData.SetProjectError(ex);
                    Exception exception1 = ex;
                    throw new Exception(string.Format(Resources.CannotOpenFile, m_strFilePath));
                }
    
                XmlSerializer xmlser = new XmlSerializer(typeof(SettingsInfo));
                // A deserialization error propagates unwrapped, and the finally block still closes
                // the stream.
                m_objSettingsInfo = (SettingsInfo)(xmlser.Deserialize(fileStream));
            }
            finally {
                // The stream is null when the open itself failed, so there is nothing to close.
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        public string GetAppCode() {
            return m_objSettingsInfo.AppCode;
        }

        public void SetAppCode(string AppCode) {
            m_objSettingsInfo.AppCode = AppCode;
            // Every change is written straight away, so the file matches memory after each call.
            SaveXmlData();
        }

        #region Public Methods
        /// <summary>
        /// Get the Help File Path
        /// </summary>
        /// <returns>The Help File Path</returns>
        public string GetHelpFilePath() {
            return m_objSettingsInfo.HelpFilePath;
        }

        /// <summary>
        /// Get the Software Planner Registry Hive
        /// </summary>
        /// <returns>Software Planner Registry Hive</returns>
        public string GetJalvaToRegistryHive() {
            return m_objSettingsInfo.JalvaToRegistryHive;
        }

        /// <summary>
        /// Get the ODBC Driver Registry Hive
        /// </summary>
        /// <returns>ODBC Driver Registry Hive</returns>
        public string GetODBCDriverRegistryHive() {
            return m_objSettingsInfo.ODBCDriverRegistryHive;
        }
        #endregion

        #region Private Methods
        private void SaveXmlData() {
            FileStream fileStream = null;
            try {
                try {
                    // FileMode.Open needs the file to exist, so a save fails, rather than
                    // recreating it, if the file was removed after loading.
                    fileStream = new FileStream(this.m_strFilePath, FileMode.Open);
                }
                catch (Exception ex) {
                    ProjectData.SetProjectError(ex);
                    Exception exception1 = ex;
                    throw new Exception(string.Format(Resources.CannotOpenFile, m_strFilePath));
                }

                // Truncating first stops a shorter new document from leaving old bytes at its end.
                fileStream.SetLength(0);
                XmlSerializer xmlser = new XmlSerializer(typeof(SettingsInfo));
                xmlser.Serialize(fileStream, m_objSettingsInfo);
            }
            finally {
                if (fileStream != null)
                    fileStream.Close();
            }
        }
        #endregion
    } /* end class */
} /* end namespace */
