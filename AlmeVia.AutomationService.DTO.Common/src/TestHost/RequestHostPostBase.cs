/*
 * Request to create a host within the department given by DeptId in the query. Its IRequestWrite
 * fields are plain auto-properties, so unlike the PATCH request it keeps no record of which fields
 * the client sent.
 */
using System.Diagnostics.CodeAnalysis;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.TestHost
{
    [ExcludeFromCodeCoverage]
    [Api("TestHost Service")]
    public class RequestHostPostBase : IRequestDto, IDeptSpecificDto, IReturn<ResponseSingleHost>, IRequestWrite
    {
        public string HostName { get; set; }
        public string HostConfiguration { get; set; }
        public string[] Agents { get; set; }
        public string OS { get; set; }
        /// <summary>
        /// Nullable here, so an omitted IsActive stays null rather than false.
        /// </summary>
        public bool? IsActive { get; set; }

        [ApiMember(Name = "DeptId", DataType = "int", Description = "The ID of the department that includes the host", IsRequired = false, ParameterType = "query")]
        public int DeptId { get; set; }

        public string AgentVersion { get; set; }
    }
}
