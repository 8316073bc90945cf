/*
 * Defines the DELETE request that removes a single attachment from a test step. All three IDs come
 * from the path and IsSequentialRequest comes from the query string, so the request has no body
 * fields. IReturnVoid declares that no response DTO is returned.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.TestStep
{
    /// <summary>
    /// The DELETE verb picks this DTO. The PATCH request on the same route template maps to
    /// TestStepFilePatchRequest instead.
    /// </summary>
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/teststeps/{Id}/files/{FileId}", "DELETE",
        Summary = "Deletes an attachment",
        Notes = "The project with the specified ID must exist. The test step with the specified ID must exist. The authenticating user must have the Update privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.TestStep)]
    public class TestStepFileDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test step belongs to", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from {Id}. It is the test step that owns the attachment.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test step to get",
            ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Bound from {FileId}. A URL without it does not match this route.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get",
            ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// Query flag that defaults to false when it is absent.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
