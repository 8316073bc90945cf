/*
 * Request for one host by numeric ID taken from the URL path. ITestHostSpecificDto marks it as
 * host-scoped, and ResponseSingleHost is its reply.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.TestHost
{
    [Api("TestHost Service")]
    public class RequestHostByIdBase : IRequestDto, ITestHostSpecificDto, IReturn<ResponseSingleHost>
    {
        [ApiMember(Name = "HostId", DataType = "int", Description = "The ID of the host computer", IsRequired = true, ParameterType = "path", Verb = "GET")]
        public int HostId { get; set; }
    }
}
