/*
 * Request body for updating a release, carrying authentication data, the release and an
 * email-alert value. Unlike the add request, there is no NewNotes member.
 */
namespace welvoDor.Service.Entity.DTO.Release
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;
    using ZALNETIA.Common.Constants;
    using welvoDor.Service.Entity.Common.Attributes;
    using welvoDor.Service.Entity.Common.DataObjects;
    using welvoDor.Service.Entity.DataObjects;

    [EntityCodeSpecificRequest(EntityCode.Release)]
	[XmlSerializerFormat]
	[XmlRoot(ElementName = "Releases_Update", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class Releases_Update : IUpdateRequest<Release>, IAuthenticationRequest, IHasSendEmailAlertRequest
    {
        /// <summary>
        /// No member sets Order, so DataContractSerializer writes them alphabetically:
        /// AuthenticationData, Release, SendEmailAlert.
        /// </summary>
        [XmlElement("AuthenticationData")]
        [DataMember]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("Release")]
        [DataMember(Name = "Release")]
        public Release SoapObj { get; set; }

        /// <summary>
        /// Typed as string, so any text is carried without conversion.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember]
        public string SendEmailAlert { get; set; }
    }
}
