using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using IRequest = ralbeRio.Service.Entity.Common.Interfaces.IRequestDto;

namespace ralbeRio.Service.Entity.ExploratoryTesting
{
    /// <summary>
    /// Start an exploratory test run (V12UI-10941)
    /// </summary>
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/start", HttpMethods.Post)]
    [DataContract]
    public class StartRunPostRequest : IRequest, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        /// <summary>
        /// The unique identifier of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The unique identifier of the exploratory test
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
