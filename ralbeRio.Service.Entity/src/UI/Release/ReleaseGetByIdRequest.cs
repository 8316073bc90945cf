/*
 * Describes the GET request for a single release, identified by a project id and a release id that
 * both come from the route path, with ReleaseResponseSingle declared as its reply type.
 */
namespace ralbeRio.Service.Entity.UI.Release
{
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain;

    using ServiceStack.ServiceHost;

    using System.Runtime.Serialization;

    /// <summary>
    /// Both generic interfaces are closed over int, the same type as Id. The route fills Id and
    /// ProjectId from the path, and each is marked required in the data contract and in the API
    /// metadata.
    /// </summary>
    [DataContract]
    [Api(Description = "Release service")]
    [RouteAttribute("/ui/projects/{ProjectId}/releases/{Id}", "GET", Summary = "Get release", Notes = "*release service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseGetByIdRequest : IRequestById<int>, IProjectSpecificDto, IReturn<ReleaseResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.Release>, IEntityIdSpecificDto<int>
    {
        #region Public Properties

        /// <summary>
        /// Id route parameter
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// ProjecId route parameter
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
