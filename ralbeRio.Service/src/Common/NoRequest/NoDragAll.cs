using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Common.NoRequest
{
    /// <summary>
    /// Use to indicate that a certain TDomainEntity (that inherits from IIdentifiableEntity) does not require a drag all request
    /// </summary>
    [DataContract]
    public class NoDragAll<TDomainEntity> : IRequestAll, IReturn, IRelatedTo<TDomainEntity>
        where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        /// <summary>
        /// Same members and interfaces as NoGetAllRequest; only the type name differs, so the two
        /// can be registered as separate request types.
        /// </summary>
        [DataMember]
        public int? Limit { get; set; }

        [DataMember]
        public bool SaveSettings { get; set; }

        [DataMember]
        public int? Offset { get; set; }
    }
}
