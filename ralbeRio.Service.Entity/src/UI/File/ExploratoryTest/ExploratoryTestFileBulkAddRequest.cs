/*
 * Request DTO for a POST that attaches several files to one exploratory test in a single call.
 * ServiceStack binds ProjectId and Id from the route path, IsSequentialRequest from the query
 * string and Files from the body. The reply type is a ResponseFilesCollection, as declared through
 * IReturn.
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
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/files/bulkadd", "POST", Summary = "Adds collection of the attachments",
        Notes = "The project with the specified ID must exist. " +
                "The exploratory test with the specified ID must exist. " +
                "The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ExploratoryTest)]
    public class ExploratoryTestFileBulkAddRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>,
        IReturn<ResponseFilesCollection>, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
		
        /// <summary>
        /// Each FileForAdd element describes one attachment to create. The array has no ApiMember,
        /// so it has no ParameterType and travels in the request body rather than the path or
        /// query.
        /// </summary>
        [DataMember(Name = "Files", IsRequired = true)]
        public FileForAdd[] Files { get; set; }

        /// <summary>
        /// Read from the query string; it stays false when the client leaves it out, since that is
        /// the default for bool.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest", IsRequired = false)]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
