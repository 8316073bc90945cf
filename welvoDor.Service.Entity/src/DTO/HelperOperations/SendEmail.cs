/*
 * Request for sending an email. It carries sender, recipients, copy list, subject and body as
 * separate strings after the authentication data. Orders 0 to 5 follow declaration order, so both
 * serializers emit the same sequence.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.HelperOperations
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.SendEmail, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class SendEmail : IAuthenticationRequest
    {
        #region Properties

        [XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
        [DataMember(Name = WcfMessageProperties.AuthenticationData, Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement(ElementName = WcfMessageProperties.From)]
        [DataMember(Name = WcfMessageProperties.From, Order = 1)]
        public string From { get; set; }

        /// <summary>
        /// To and CC each hold one string; how several addresses are packed into it is left to the
        /// code that reads them.
        /// </summary>
        [XmlElement(ElementName = WcfMessageProperties.To)]
        [DataMember(Name = WcfMessageProperties.To, Order = 2)]
        public string To { get; set; }

        [XmlElement(ElementName = WcfMessageProperties.CC)]
        [DataMember(Name = WcfMessageProperties.CC, Order = 3)]
        public string CC { get; set; }

        [XmlElement(ElementName = WcfMessageProperties.Subject)]
        [DataMember(Name = WcfMessageProperties.Subject, Order = 4)]
        public string Subject { get; set; }

        /// <summary>
        /// The body travels as plain text in one element, with no format or encoding field
        /// alongside it.
        /// </summary>
        [XmlElement(ElementName = WcfMessageProperties.EmailBody)]
        [DataMember(Name = WcfMessageProperties.EmailBody, Order = 5)]
        public string EmailBody { get; set; }

        #endregion
    }
}
