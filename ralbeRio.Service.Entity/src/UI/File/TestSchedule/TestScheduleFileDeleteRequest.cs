/*
 * Binds DELETE requests that remove a single attachment from a test schedule. All three IDs come
 * from path segments: project first, then test schedule, then attachment, so the URL alone names
 * the target and no body is needed. IReturnVoid marks the call as returning nothing, and
 * IsSequentialRequest is the one value taken from the query string.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TestSchedule
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/files/{FileId}", "DELETE",
       Summary = @"Deletes an attachment",
       Notes = @"The project with the specified ID must exist. The test schedule with the specified ID must exist. The authenticating user must have the Update privilege for the TestSchedules.")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleFileDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturnVoid, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test schedule belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test schedule to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The path places it after Id, so the attachment is addressed within the test schedule
        /// named before it, and the same number under another schedule is a different URL.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
