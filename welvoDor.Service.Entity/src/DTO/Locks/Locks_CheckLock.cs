/*
 * Request about a lock on one record, named by an entity code string and an integer FKId, along
 * with authentication data. It uses the same identifying pair as the attachments list request.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using ZALNETIA.Common;
using welvoDor.Service.Entity.Common;
using welvoDor.Service.Entity.Common.Attributes;

namespace welvoDor.Service.Entity.DTO.Locks
{
	[XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Locks_CheckLock, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Locks_CheckLock : IAuthenticationRequest
    {
        #region Properties

        [XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
        [DataMember(Name = WcfMessageProperties.AuthenticationData)]
        public AuthenticationData AuthenticationData { get; set; }
        
        /// <summary>
        /// No orders are set, so DataContractSerializer writes the three members alphabetically by
        /// wire name, while XmlSerializer keeps declaration order.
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
