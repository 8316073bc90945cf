/*
 * Request DTO for removing several attachments from an exploratory test step. It is a POST, not a
 * DELETE, to the bulkdelete path, and the list of file IDs is sent as data. IReturnVoid tells
 * typed clients to expect no response body.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTestStep
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/exploratoryteststeps/{Id}/files/bulkdelete", "POST", Summary = "Removes collection of the attachments",
        Notes = "The project with the specified ID must exist. The exploratory test step with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestSteps)]
    public class ExploratoryTestStepFileBulkDeleteRequest : IRequestDto, IProjectSpecificDto, IReturnVoid, ISequentialDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test step belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// These are the IDs of the attachments to remove. Duplicates or an empty array pass
        /// through as sent, since nothing here filters them.
        /// </summary>
        [DataMember(Name = "FileIds", IsRequired = true)]
        public int[] FileIds { get; set; }

        /// <summary>
        /// ISequentialDto expects this query flag; it is false when omitted.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
