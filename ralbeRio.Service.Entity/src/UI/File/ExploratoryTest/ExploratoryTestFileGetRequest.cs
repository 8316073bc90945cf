/*
 * Request DTO for listing the attachments of one exploratory test. A GET on the files collection
 * path binds ProjectId and Id from the URL. IReturn<ResponseFilesCollection> tells typed clients
 * to expect a ResponseFilesCollection.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTest
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/files", "GET", Summary = "Returns information on an attachments", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the entity (Defects, Tests and so on) that contains the attachment.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTests)]
    public class ExploratoryTestFileGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFilesCollection>, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the item belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the item whose attachments you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
