/*
 * Describes the GET request that downloads the report file of one test run item, addressed by
 * project, test run (Id) and item (ItemId) from the path. It implements no IReturn<T>, so it
 * declares no response type for typed ServiceStack clients.
 */
using ServiceStack.ServiceHost;

using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRunItems
{
    /// <summary>
    /// RequestTestRunItemPostReport routes the same path for POST; the HTTP verb decides which DTO
    /// ServiceStack binds.
    /// </summary>
    [Api("TestRunItem Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns/{Id}/items/{ItemId}/report", "GET", Summary = "Downloads the report file", Notes = "The authenticating user must have Read access to test runs.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunItemGetReport : IRequestDto, IProjectSpecificDto, IIdentifiableDto
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test run", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "Id", Description = "The ID of the test run that contains the item", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
        [ApiMember(Name = "ItemId", Description = "The ID of the test run item you want to add the report to", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int ItemId { get; set; }
    }
}
