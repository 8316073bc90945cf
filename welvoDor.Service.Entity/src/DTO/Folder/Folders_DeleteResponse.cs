/*
 * Empty reply to a folder delete request.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.Folder
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Folders_DeleteResponse : IResponseDto
    {
    }
}
