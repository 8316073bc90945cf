/*
 * Describes the POST request that uploads a test log to one test run item. The route path supplies
 * ProjectId, Id (the test run) and ItemId, and the file travels in the request body. Like the log
 * download request, it declares no IReturn<T>.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRunItems
{
    [Api("TestRunItem Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns/{Id}/items/{ItemId}/log", "POST", Summary = "Uploads the test log", Notes = "The authenticating user must have Read access to test runs.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunItemPostLog : IRequestDto, IProjectSpecificDto, IIdentifiableDto
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test run", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "Id", Description = "The ID of the test run that contains the item", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
        [ApiMember(Name = "ItemId", Description = "The ID of the test run item you want to add the log to", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int ItemId { get; set; }
        /// <summary>
        /// Declared as object, so the DTO fixes no type for the uploaded content; the metadata
        /// lists it as File, not FileToUpload.
        /// </summary>
        [ApiMember(Name = "File", Description = "The test log file to upload", ParameterType = "body", DataType = "file", IsRequired = true)]
        public object FileToUpload { get; set; }
    }
}
