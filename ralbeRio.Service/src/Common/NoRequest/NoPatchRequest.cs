using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Contracts;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Common.NoRequest
{
    /// <summary>
    /// Use to indicate that a certain TDomainEntity (that inherits from IIdentifiableEntity) does not require a patch request
    /// </summary>
    [DataContract]
    public class NoPatchRequest<TSingleResponse, TDomainEntity> :
        IRequestPatch<int>, IReturn<TSingleResponse>, IRelatedTo<TDomainEntity>
        where TSingleResponse : class, IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<TDomainEntity>, new()
        where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        /// <summary>
        /// IsRequired makes the data contract serializer reject a payload without Id. The return
        /// type is bound to TDomainEntity by the same constraint as on get by id.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int Id { get; set; }
    }
}
