using System.Xml.Serialization;

namespace SoltaVo.Data
{
    /// <summary>
    /// Names an application and its connection string, both stored as XML attributes. A job runs
    /// once for each of these. The settings editor (Config) uses this same class.
    /// </summary>
    public class AppCodeInfo
    {
        private string m_Name;
        private string m_ConnectionString;

        public AppCodeInfo() : base()
        {
        }

        [XmlAttribute]
        public string Name { get => m_Name; set => m_Name = value; }

        [XmlAttribute]
        public string ConnectionString { get => m_ConnectionString; set => m_ConnectionString = value; }
    }
}
