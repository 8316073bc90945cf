/*
 * Empty reply to an attachment delete request; receiving it is the only result.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.File
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Attachments_DeleteResponse : IResponseDto
    {
    }
}
