using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.TestSchedule
{
    /// <summary>
    /// Returns details of a specified file
    /// </summary>
    /// <remarks>
    /// The project with the specified ID must exist.
    /// The test schedule with the specified ID must exist.
    /// The authenticating user must have the Read privilege for the TestSchedules. 
    /// </remarks>
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/files/{FileId}", "GET", Summary = "Returns information on an attachment"
        , Notes = "The project with the specified ID must exist. The test schedule with the specified ID must exist. The authenticating user must have the Read privilege for the TestSchedules."
        )]
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleFileGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>
    {
        /// <summary>
        /// The Id of the project the test schedule belongs to
        /// </summary>
        [ApiMember(
            Name = "ProjectId", 
            Description = "The Id of the project the test schedule belongs to", 
            IsRequired = true, 
            ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId{ get; set; }

        /// <summary>
        /// The Id of the test schedule to be retrieved
        /// </summary>
        [ApiMember(
            Name = "Id",
            Description = "The ID of the test schedule to get",
            IsRequired = true,
            ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The Id of the attachment
        /// </summary>
        [ApiMember(
            Name = "FileId",
            Description = "The ID of the attachment to get",
            IsRequired = true,
            ParameterType = "path")]
        [DataMember(Name = "FileId", IsRequired = true)]
        public int FileId { get; set; }
    }
}
