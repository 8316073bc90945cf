/*
 * Request naming one TestStep by its integer id for deletion, together with authentication data.
 */
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.TestStep
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "TestSteps_Delete", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.TestSteps)]
    public class TestSteps_Delete: IDeleteRequest
    {
        /// <summary>
        /// Without Order, DataContractSerializer writes AuthenticationData before TestStepId; a
        /// missing TestStepId leaves Id at 0.
        /// </summary>
        [XmlElement("TestStepId")]
        [DataMember(Name = "TestStepId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

    }
}
