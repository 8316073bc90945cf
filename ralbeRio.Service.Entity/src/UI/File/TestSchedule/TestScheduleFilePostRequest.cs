using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.TestSchedule
{
    /// <summary>
    /// Adds an attachment to the specified test schedule
    /// </summary>
    /// <remarks>
    /// The project with the specified ID must exist.
    /// The test schedule with the specified ID must exist.
    /// The authenticating user must have the Add privilege for the TestSchedules. 
    /// </remarks>
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/files", "POST", Summary = "Adds a new attachment"
        , Notes = "The project with the specified ID must exist. The test schedule with the specified ID must exist. The authenticating user must have the Add privilege for the TestSchedules."
        )]
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleFilePostRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>, ISequentialDto
    {
        /// <summary>
        /// the file name given after the file was uploaded
        /// </summary>
        [Description("The temporary file name")]
        [DataMember(Name = "TemporaryFileName")]
        public string TemporaryFileName { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [Description("The file name")]
        [DataMember(Name = "FileName")]
        public string FileName { get; set; }

        /// <summary>
        /// Title
        /// </summary>
        [Description("The user-friendly name (title) of the attachment")]
        [DataMember(Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// Comments
        /// </summary>
        [Description("Comments for the attachment")]
        [DataMember(Name = "Comments")]
        public string Comments { get; set; }

        /// <summary>
        /// File type
        /// </summary>
        [Description("The file type")]
        [DataMember(Name = "FileType")]
        public string FileType { get; set; }

        /// <summary>
        /// The Id of the project the test schedule belongs to
        /// </summary>
        [ApiMember(
            Name = "ProjectId",
            Description = "Id of the project the test schedule belongs to",
            IsRequired = true,
            ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
        
        /// <summary>
        /// The ID of the test schedule to which the attachment belongs
        /// </summary>
        [ApiMember(
            Name = "Id",
            Description = "The ID of the test schedule to get",
            IsRequired = true,
            ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Determines whether the API performs any querying in parallel. Setting to true will ensure all queries are performed sequentially.
        /// </summary>
        [ApiMember(
            Name = "IsSequentialRequest",
            ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }
}
