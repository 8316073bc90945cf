/*
 * Request for deleting one attachment by integer id, sent with authentication data.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.File
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Attachments_Delete, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Attachments_Delete : IAuthenticationRequest
    {
			#region Properties

	        /// <summary>
	        /// Declared first but given Order 1, so DataContractSerializer writes it after
	        /// AuthenticationData (Order 0). XmlSerializer, which has no order set, keeps
	        /// declaration order.
	        /// </summary>
	        [XmlElement(ElementName = WcfMessageProperties.AttachmentId)]
	        [DataMember(Name = WcfMessageProperties.AttachmentId, Order = 1)]
        public int AttachmentId { get; set; }
			
	        [XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
	        [DataMember(Name = WcfMessageProperties.AuthenticationData, Order = 0)]
			public AuthenticationData AuthenticationData { get; set; }
    		#endregion
		}
}
