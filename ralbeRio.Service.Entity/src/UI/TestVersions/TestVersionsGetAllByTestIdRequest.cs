using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestVersions
{
    /// <summary>
    /// A contract of a TestVersions Get All by Test Id request 
    /// </summary>
    [DataContract]
    [Api(Description = "TestVersions service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/versions", "GET", Summary = "Get versions for test",
        Notes = "*TestVersions service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestVersionsGetAllByTestIdRequest :IRequestDto, IReturn<TestVersionsCollectionResponse>,
        IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        #region IEntityIdSpecificDto<Int> implementation

        /// <summary>An identifier of a test.</summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        #endregion

        #region IProjectSpecificDto implementation

        /// <summary> Project id.</summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion		
    }
}
