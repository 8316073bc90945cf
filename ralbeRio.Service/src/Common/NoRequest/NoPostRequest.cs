using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Common.NoRequest
{
    /// <summary>
    /// Use to indicate that a certain TDomainEntity (that inherits from IIdentifiableEntity) does not require a post request
    /// </summary>
    [DataContract]
    public class NoPostRequest<TSingleResponse, TDomainEntity> :
        IRequestPost, IReturn<TSingleResponse>, IRelatedTo<TDomainEntity>
        where TSingleResponse : class, IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<TDomainEntity>, new()
        where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
    }
}
