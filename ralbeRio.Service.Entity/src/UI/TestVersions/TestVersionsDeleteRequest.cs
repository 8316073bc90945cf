using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestVersions
{
    /// <summary>
    /// A contract of a Test versions delete request 
    /// </summary>
    [DataContract]
    [Api(Description = "TestVersions service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/versions/{VersionId}", "DELETE", Summary = "Delete version by its ID",
        Notes = "*TestVersions service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestVersionsDeleteRequest : IRequestDto, IReturnVoid, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        #region IEntityIdSpecificDto<Int> implementation

        /// <summary>An identifier of a test.</summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        #endregion

        #region IProjectSpecificDto implementation

        /// <summary>Project id.</summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion

        /// <summary>An identifier of a test version.</summary>
        [DataMember(Name = "VersionId", IsRequired = true)]
        [ApiMember(Name = "VersionId", ParameterType = "path", IsRequired = true)]
        public int VersionId { get; set; }
    }
}
