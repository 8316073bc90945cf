/*
 * Request body for updating a functional spec, carrying authentication data, the spec and an
 * email-alert value. It has no NewNotes, unlike the add request.
 */
namespace welvoDor.Service.Entity.DTO.Requirement
{
    using ZALNETIA.Common.Constants;
    using welvoDor.Service.Entity.Common.Attributes;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using welvoDor.Service.Entity.Common.DataObjects;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;
    using welvoDor.Service.Entity.DataObjects;

    [EntityCodeSpecificRequest(EntityCode.Requirement)]
	[XmlSerializerFormat]
	[XmlRoot(ElementName = "FunctionalSpecs_Update", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class FunctionalSpecs_Update : IUpdateRequest<FunctionalSpec>, IAuthenticationRequest, IHasSendEmailAlertRequest
    {
        /// <summary>
        /// No Order is set, so DataContractSerializer writes members alphabetically:
        /// AuthenticationData, FunctionalSpec, SendEmailAlert.
        /// </summary>
        [XmlElement("AuthenticationData")]
        [DataMember]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("FunctionalSpec")]
        [DataMember(Name = "FunctionalSpec")]
        public FunctionalSpec SoapObj { get; set; }

        /// <summary>
        /// A string, so any text is accepted without conversion.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember]
        public string SendEmailAlert { get; set; }
    }
}
