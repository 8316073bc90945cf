/*
 * Carries one POST that removes several attachments from a test schedule, mirroring the bulk add
 * request but sending attachment IDs instead of file payloads. The URL fills ProjectId and Id and
 * the body supplies FileIds. IReturnVoid means clients get no response object back.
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
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/files/bulkdelete", "POST",
     Summary = @"Removes collection of the attachments",
     Notes = @"The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the TestSchedules.")
    ]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleFileBulkDeleteRequest :
        IRequestDto,
        IProjectSpecificDto,
        IEntityIdSpecificDto<int>,
        IEntityIdSpecificDto,
        IReturnVoid,
        ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Each entry is an int attachment ID; the array type accepts duplicates and an empty list
        /// as sent, so nothing in this type narrows or checks the set.
        /// </summary>
        [DataMember(Name = "FileIds", IsRequired = true)]
        public int[] FileIds { get; set; }

        /// <summary>
        /// Comes from the query string, so omitting it leaves it false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
