/*
 * Login and scope data sent with requests. It is marked for both the XML serializer and data
 * contracts, and every field carries the same element name under each, so either format reads and
 * writes the same names.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.DTO.Types;

namespace welvoDor.Service.Entity.Common.DataObjects
{
    /// <summary>
    /// This is so all services will share it
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "AuthenticationData", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class AuthenticationData
    {
        [XmlElement("AppCode")]
        [DataMember(Name = "AppCode")]
        public string AppCode;

        [XmlElement("DeptId")]
        [DataMember(Name = "DeptId")]
        public int DeptId;

        [XmlElement("ProjId")]
        [DataMember(Name = "ProjId")]
        public int ProjId;

        [XmlElement("UserId")]
        [DataMember(Name = "UserId")]
        public int UserId;

        [XmlElement("PassCode")]
        [DataMember(Name = "PassCode")]
        public string PassCode;
        
        /// <summary>
        /// Serialized as an XML array of project ids, kept apart from the single ProjId, and null
        /// unless assigned.
        /// </summary>
        [XmlArray(ElementName = "ProjIds")]
        [DataMember(Name = "ProjIds")] 
        public ArrayOfInt ProjIds;
    }
}
