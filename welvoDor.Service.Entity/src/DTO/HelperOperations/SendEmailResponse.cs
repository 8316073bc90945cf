/*
 * Empty reply to a send-email request, carrying no status fields.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.HelperOperations
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class SendEmailResponse : IResponseDto
    {
    }
}
