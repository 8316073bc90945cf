using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestVersions
{
    /// <summary>
    /// A contract of a new TestVersion request 
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/newversion", "POST", Summary = "Create new version for the test")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class NewTestVersionPostRequest : IRequestDto,IReturnVoid,  IProjectSpecificDto,
        IEntityIdSpecificDto<int>
    {
        #region IEntityIdSpecificDto<Int> implementation

        /// <summary>
        /// An identifier of the test to create a new version for.
        /// </summary>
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
    }
}
