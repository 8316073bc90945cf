/*
 * Request DTO for a POST that removes several attachments from one exploratory test at once. The
 * route path supplies ProjectId and Id and the body carries the FileIds array. IReturnVoid marks
 * that no response body is declared.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTest
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/files/bulkdelete", "POST", Summary = "Removes collection of the attachments",
        Notes = "The project with the specified ID must exist. " +
                "The exploratory test with the specified ID must exist. " +
                "The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ExploratoryTest)]
    public class ExploratoryTestFileBulkDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>,
        IReturnVoid, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
		
        /// <summary>
        /// IDs of the attachments to remove, sent in the request body because the bulk route has no
        /// placeholder for a file.
        /// </summary>
        [DataMember(Name = "FileIds", IsRequired = true)]
        public int[] FileIds { get; set; }

        /// <summary>
        /// Query flag carried for ISequentialDto; it is false when the client omits it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest", IsRequired = false)]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
