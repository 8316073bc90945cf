/*
 * Request body for adding a release. It carries authentication data, the release to add, an
 * email-alert value and new notes. The XmlElement names match the DataMember names, so both
 * serializers produce the same elements in the same namespace.
 */
namespace welvoDor.Service.Entity.DTO.Release
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using welvoDor.Service.Entity.Common.DataObjects;
    using welvoDor.Service.Entity.DataObjects;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;
    using ZALNETIA.Common.Constants;
    using welvoDor.Service.Entity.Common.Attributes;

    [EntityCodeSpecificRequest(EntityCode.Release)]
	[XmlSerializerFormat]
	[XmlRoot(ElementName = "Releases_Add", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class Releases_Add : IAddRequest<Release>, IAuthenticationRequest, IHasSendEmailAlertRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The property is SoapObj, but both serializers write it as a Release element.
        /// </summary>
        [XmlElement("Release")]
        [DataMember(Name = "Release", Order = 1)]
        public Release SoapObj { get; set; }

        /// <summary>
        /// Being a string, this takes any text without a boolean conversion.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Order = 2)]
        public string SendEmailAlert { get; set; }

        /// <summary>
        /// Order 3 puts this element last under DataContractSerializer.
        /// </summary>
        [XmlElement("NewNotes")]
        [DataMember(Order = 3)]
        public string NewNotes { get; set; }
    }
}
