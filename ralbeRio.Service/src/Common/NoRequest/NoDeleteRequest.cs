using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Common.NoRequest
{
    /// <summary>
    /// Use to indicate that a certain TDomainEntity (that inherits from IIdentifiableEntity) does not require a delete request
    /// </summary>
    [DataContract]
    public class NoDeleteRequest<TDomainEntity> : IRequestDelete<int>, IReturnVoid, IRelatedTo<TDomainEntity>
        where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        /// <summary>
        /// IsRequired makes the data contract serializer fail on a payload without Id. IReturnVoid
        /// means no response body is declared.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int Id { get; set; }
    }
}
