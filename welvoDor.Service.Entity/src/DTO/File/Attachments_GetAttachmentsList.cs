/*
 * Request for the attachments of one record, named by an entity code string and an integer FKId,
 * plus authentication data. No orders are set, so DataContractSerializer writes the members
 * alphabetically by wire name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.File
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Attachments_GetAttachmentsList, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Attachments_GetAttachmentsList : IAuthenticationRequest
    {
		#region Properties

        [XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
        [DataMember(Name = WcfMessageProperties.AuthenticationData)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Here the entity code is a plain string chosen per message, not a class attribute as on
        /// the bug requests.
        /// </summary>
        [XmlElement(ElementName = WcfMessageProperties.EntityCode)]
        [DataMember(Name = WcfMessageProperties.EntityCode)]
        public string EntityCode { get; set; }

        [XmlElement(ElementName = WcfMessageProperties.FKId)]
        [DataMember(Name = WcfMessageProperties.FKId)]
        public int FKId { get; set; }
 
        #endregion
    }
}
