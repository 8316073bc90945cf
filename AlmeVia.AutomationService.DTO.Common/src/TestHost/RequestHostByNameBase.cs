/*
 * Request for one host by name from the query string. It is marked department-scoped through
 * IDeptSpecificDto, not host-scoped, and replies with ResponseSingleHost.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.TestHost
{
    [Api("TestHost Service")]
    public class RequestHostByNameBase : IDeptSpecificDto, IRequestDto, IReturn<ResponseSingleHost>
    {
        [ApiMember(Name="Name", Description = "The host computer name", ParameterType = "query", DataType = "string", IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Optional in the metadata but an int, so an omitted DeptId reads 0.
        /// </summary>
        [ApiMember(Name = "DeptId", DataType = "int", Description = "The ID of the department that includes the host", IsRequired = false, ParameterType = "query", Verb = "GET")]
        public int DeptId { get; set; }
    }
}
