/*
 * Declares the DELETE request that removes one release, named by its project and release id in the
 * route path.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Release
{
    /// <summary>
    /// Both ids are path segments, and IEntityIdSpecificDto&lt;int&gt; and IProjectSpecificDto
    /// expose them to shared code without it knowing this type.
    /// </summary>
    [DataContract]
    [Api(Description = "Release service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}", "DELETE", Summary = "Delete release",
        Notes = "*release service notes*")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Release)]
    public class ReleaseDeleteRequest : IRequestDelete<int>, IRelatedTo<ZALNETIA.Common.Domain.Release>, ISequentialDto, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Backs ISequentialDto; as a plain bool it is false unless the caller sends it.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
