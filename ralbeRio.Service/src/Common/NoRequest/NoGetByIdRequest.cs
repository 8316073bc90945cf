using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Common.NoRequest
{
    /// <summary>
    /// Use to indicate that a certain TDomainEntity (that inherits from IIdentifiableEntity) does not require a get by id request
    /// </summary>
    [DataContract]
    public class NoGetByIdRequest<TSingleResponse, TDomainEntity> :
        IRequestById<int>, IReturn<TSingleResponse>, IRelatedTo<TDomainEntity>
        where TSingleResponse : class, IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<TDomainEntity>, new()
        where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        /// <summary>
        /// TSingleResponse must be related to the same TDomainEntity, so the declared return type
        /// stays tied to this entity.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int Id { get; set; }
    }
}
