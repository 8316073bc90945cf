/*
 * Reply carrying the requested attachment content as a raw byte array under the
 * Attachments_GetAttachmentResult name, base64-encoded on the wire.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.File
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Attachments_GetAttachmentResponse : IResponseDto
    {
        #region Properties

        [DataMember(Name = WcfMessageProperties.Attachments_GetAttachmentResult)]
			public byte[] Result { get; set; }

			#endregion
		}
}
