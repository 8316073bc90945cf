using System.Xml.Serialization;

namespace SoltaVo.Data
{
    /// <summary>
    /// One typed parameter of a job; Name and Type are written as XML attributes and Value as a
    /// child element. Type is "String", "Integer" or "Boolean" (see ExecutorDll). The settings
    /// editor (Config) uses this same class.
    /// </summary>
    public class Parameter
    {
        private string m_Name;
        private string m_Type;
        private string m_Value;

        public Parameter() : base()
        {
        }

        [XmlAttribute]
        public string Name { get => m_Name; set => m_Name = value; }

        [XmlAttribute]
        public string Type { get => m_Type; set => m_Type = value; }

        public string Value { get => m_Value; set => m_Value = value; }
    }
}
