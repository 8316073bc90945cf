/*
 * Request for adding an attachment. It carries authentication data, the attachment object, the
 * file content as raw bytes and a bool flag. DataMember orders 0 to 3 follow declaration order,
 * and unlike the bug requests it has no entity code tag.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.File
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = WcfMessageNames.Attachments_Add, Namespace = Constants.WcfNamespaces.NEW)]
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Attachments_Add : IAuthenticationRequest
    {
			#region Properties
			
			[XmlElement(ElementName = WcfMessageProperties.AuthenticationData)]
			[DataMember(Name = WcfMessageProperties.AuthenticationData, Order = 0)]
			public AuthenticationData AuthenticationData { get; set; }

			[XmlElement(ElementName = WcfMessageProperties.Attachment)]
			[DataMember(Name = WcfMessageProperties.Attachment, Order = 1)]
			public Attachment Attachment { get; set; }

			/// <summary>
			/// Both serializers write a byte array as base64 text, so every 3 bytes of file become
			/// 4 characters. For example, a 300-byte file takes 400 characters on the wire.
			/// </summary>
			[XmlElement(ElementName = WcfMessageProperties.File)]
			[DataMember(Name = WcfMessageProperties.File, Order = 2)]
        public byte[] File { get; set; }

            /// <summary>
            /// A bool, so leaving the element out reads as false.
            /// </summary>
            [XmlElement(ElementName = WcfMessageProperties.SaveOriginal)]
            [DataMember(Name = WcfMessageProperties.SaveOriginal, Order = 3)]
			public bool SaveOriginal { get; set; }
			
    		#endregion
    }
}
