/*
 * Request for the content of one attachment, named by integer id alongside the authentication
 * data. Orders 0 and 1 follow declaration order.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.File
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Attachments_GetAttachment, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Attachments_GetAttachment : IAuthenticationRequest
    {
			#region Properties
			
			[XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
			[DataMember(Name = WcfMessageProperties.AuthenticationData, Order = 0)]
			public AuthenticationData AuthenticationData { get; set; }

			/// <summary>
			/// An omitted element leaves this at 0.
			/// </summary>
			[XmlElement(ElementName = WcfMessageProperties.AttachmentId)]
			[DataMember(Name = WcfMessageProperties.AttachmentId, Order = 1)]
			public int AttachmentId { get; set; }
			
		#endregion
    }
}
