using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.Requirement
{
    /// <summary>
    /// Defines a request to get  all attachments of a requirement with the specified ID and belongs to the project with the specified ID.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/files", "GET")]
    [Api(Description = "File service")]
    [EntityCodeSpecificRequest(EntityCode.FunctionalSpecs)]
    public class RequirementFileGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseFilesCollection>
    {
        /// <summary>
        /// ID of the project to which the requirement belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// ID of the requirement whose attachments to access
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
