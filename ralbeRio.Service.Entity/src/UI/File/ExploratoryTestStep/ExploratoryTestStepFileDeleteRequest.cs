/*
 * Request DTO for deleting one attachment of an exploratory test step. An HTTP DELETE binds
 * ProjectId, Id and FileId from the path. IReturnVoid declares that no response body is returned.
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
    [Route("/ui/projects/{ProjectId}/exploratoryteststeps/{Id}/files/{FileId}", "DELETE", Summary = "Deletes an attachment",
        Notes = "The project with the specified ID must exist. The exploratory test step with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestSteps)]
    public class ExploratoryTestStepFileDeleteRequest : IRequestDto, IProjectSpecificDto, IReturnVoid, ISequentialDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project the exploratory test step belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the exploratory test step to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// This ID names the single attachment to delete; the bulk delete takes an array of these
        /// IDs in its FileIds member instead.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// ISequentialDto expects this query flag; it is false when omitted.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
