/*
 * Request naming one Test by its integer id for deletion, together with the caller's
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
    [XmlRoot(ElementName = "Tests_Delete", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class Tests_Delete: IDeleteRequest
    {
        /// <summary>
        /// Neither member sets Order, so DataContractSerializer writes them alphabetically,
        /// AuthenticationData before TestId; an absent TestId leaves Id at 0.
        /// </summary>
        [XmlElement("TestId")]
        [DataMember(Name = "TestId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
    }
}
