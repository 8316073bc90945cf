/*
 * Empty reply to a folder update request; its arrival is the whole result.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.Folder
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Folders_UpdateResponse : IResponseDto
    {
    }
}
