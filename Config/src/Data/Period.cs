/*
 * Holds one allowed time window for a job, with start and end strings serialized as XML
 * attributes.
 */
using System.Xml.Serialization;


namespace Config.Data
{
  public class Period
  {
    public Period() : base()
    {
    }

    private string m_StartTime;

    [XmlAttribute]
    public string StartTime { get => m_StartTime; set => m_StartTime = value; }

    private string m_EndTime;

    [XmlAttribute]
    public string EndTime { get => m_EndTime; set => m_EndTime = value; }
  }
}
