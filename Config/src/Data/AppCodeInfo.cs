/*
 * Holds one named connection string, which XmlSerializer writes as two attributes on its element
 * instead of as child elements.
 */
using System.Xml.Serialization;


namespace Config.Data
{
  public class AppCodeInfo
  {
    public AppCodeInfo() : base()
    {
    }

    private string m_Name;

    [XmlAttribute]
    public string Name { get => m_Name; set => m_Name = value; }

    private string m_ConnectionString;

    [XmlAttribute]
    public string ConnectionString { get => m_ConnectionString; set => m_ConnectionString = value; }
  }
}
