/*
 * A code and value string pair marked for both the data contract serializer and XmlSerializer. Its
 * public fields are named Code and Value under both, so the two serializers produce the same
 * element names.
 */
using System.Xml.Serialization;


namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    [System.Xml.Serialization.XmlRootAttribute("Preference", Namespace = "http://www.alvora.com/")]
    [System.ServiceModel.XmlSerializerFormat]
    public class Preference
    {
        [System.Xml.Serialization.XmlElement("Code")]
        [System.Runtime.Serialization.DataMember(Name = "Code")]
        public string Code;

        [System.Xml.Serialization.XmlElement("Value")]
        [System.Runtime.Serialization.DataMember(Name = "Value")]
        public string Value;

    }
}
