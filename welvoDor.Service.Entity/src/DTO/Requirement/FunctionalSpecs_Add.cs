/*
 * Request body for adding a functional spec. It carries authentication data, the spec, an
 * email-alert value and new notes. The request is tagged with EntityCode.Requirement, not with a
 * code named after the spec type.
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
	[XmlRoot(ElementName = "FunctionalSpecs_Add", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class FunctionalSpecs_Add : IAddRequest<FunctionalSpec>, IAuthenticationRequest, IHasSendEmailAlertRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The property is SoapObj, but both serializers name the element FunctionalSpec.
        /// </summary>
        [XmlElement("FunctionalSpec")]
        [DataMember(Name = "FunctionalSpec", Order = 1)]
        public FunctionalSpec SoapObj { get; set; }

        /// <summary>
        /// This is a string, so any text passes without a boolean conversion.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Order = 2)]
        public string SendEmailAlert { get; set; }

        /// <summary>
        /// Order 3 places this after SendEmailAlert under DataContractSerializer.
        /// </summary>
        [XmlElement("NewNotes")]
        [DataMember(Order = 3)]
        public string NewNotes { get; set; }
    }
}
