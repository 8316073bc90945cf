/*
 * Request that names one Test to fetch by its integer id, together with the caller's
 * authentication data.
 */
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Test
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Tests_Load", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class Tests_Load : ILoadRequest
    {
        /// <summary>
        /// With no Order set, DataContractSerializer writes AuthenticationData first and TestId
        /// second; a missing TestId leaves Id at 0.
        /// </summary>
        [XmlElement("TestId")]
        [DataMember(Name = "TestId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
    }
    
}
