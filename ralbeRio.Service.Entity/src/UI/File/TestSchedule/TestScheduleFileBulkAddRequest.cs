/*
 * Describes one POST that attaches several files to a single test schedule. ServiceStack fills
 * ProjectId and Id from the URL segments of the same name and fills the Files array from the body.
 * The IReturn marker tells typed clients to expect a ResponseFilesCollection back.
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
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/files/bulkadd", "POST",
     Summary = @"Adds collection of the attachments",
     Notes = @"The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the TestSchedules.")
    ]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleFileBulkAddRequest :
        IRequestDto,
        IProjectSpecificDto,
        IEntityIdSpecificDto<int>,
        IEntityIdSpecificDto,
        IReturn<ResponseFilesCollection>,
        ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Serialized as "Files" and marked required in the data contract; an empty array still
        /// counts as a present value, so this type does not stop a call that adds no files.
        /// </summary>
        [DataMember(Name = "Files", IsRequired = true)]
        public FileForAdd[] Files { get; set; }

        /// <summary>
        /// Read from the query string rather than the path, so leaving it out keeps the bool
        /// default of false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
