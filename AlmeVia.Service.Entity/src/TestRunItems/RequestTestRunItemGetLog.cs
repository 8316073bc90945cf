/*
 * Describes the GET request that downloads the log of one test run item, addressed by project,
 * test run (Id) and item (ItemId) from the path. Unlike the list and single-item GET requests, it
 * implements no IReturn<T>, so it declares no response type for typed ServiceStack clients.
 */
using ServiceStack.ServiceHost;

using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRunItems
{
    /// <summary>
    /// RequestTestRunItemPostLog routes the same path for POST; ServiceStack chooses between the
    /// two DTOs by HTTP verb.
    /// </summary>
    [Api("TestRunItem Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns/{Id}/items/{ItemId}/log", "GET", Summary = "Downloads the test log", Notes = "The authenticating user must have Read access to test runs.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunItemGetLog : IRequestDto, IProjectSpecificDto, IIdentifiableDto
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test run", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "Id", Description = "The ID of the test run that contains the item", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
        [ApiMember(Name = "ItemId", Description = "The ID of the test run item you want to get the log from.", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int ItemId { get; set; }
    }
}
