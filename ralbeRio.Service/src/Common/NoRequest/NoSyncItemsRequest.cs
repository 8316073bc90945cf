using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Common.NoRequest
{
    /// <summary>
    /// Use to indicate that a certain TDomainEntity (that inherits from IIdentifiableEntity) does not require a sync items request
    /// </summary>
    [DataContract]
    public class NoSyncItemsRequest<TDomainEntity> : IRequestSyncItems, IReturn<SyncItemsReponseCollection>, IRelatedTo<TDomainEntity>, IProjectSpecificDto, IEntityIdSpecificDto<int>
        where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        /// <summary>
        /// Both Id and ProjectId are marked required, so a payload missing either fails to
        /// deserialize under the data contract serializer.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int Id { get; set; }
        [DataMember(IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
