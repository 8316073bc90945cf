/*
 * Describes a GET request for the sync items of one release in a project. ServiceStack fills
 * ProjectId and Id from the route path, and the reply is typed as SyncItemsReponseCollection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Release
{
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    [Api(Description = "Release service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/syncitems", "GET")]
    public class ReleaseSyncItemsGetRequest : IRequestSyncItems, IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<SyncItemsReponseCollection>, IRelatedTo<ZALNETIA.Common.Domain.Release>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Both path values are marked required. Each property name must match its placeholder in
        /// the route template, so renaming one without the other stops it from being bound.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
    }
}
