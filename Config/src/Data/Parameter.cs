/*
 * Holds one named job parameter with a type name and a string value; Settings.ReadConfig fills an
 * empty Type with String.
 */
using System;
using System.Xml.Serialization;


namespace Config.Data
{
  public class Parameter
  {
    private string m_Name;
    public Parameter() : base()
    {
    }

    [XmlAttribute]
    public string Name { get => m_Name; set => m_Name = value; }

    private string m_Type;

    [XmlAttribute]
    public string Type { get => m_Type; set => m_Type = value; }

    private string m_Value;

    public string Value { get => m_Value; set => m_Value = value; }
  }
}
