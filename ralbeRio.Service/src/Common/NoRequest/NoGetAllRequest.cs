using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Common.NoRequest
{
    /// <summary>
    /// Use to indicate that a certain TDomainEntity (that inherits from IIdentifiableEntity) does not require a get all request
    /// </summary>
    [DataContract]
    public class NoGetAllRequest<TDomainEntity> : IRequestAll, IReturn, IRelatedTo<TDomainEntity>
        where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        /// <summary>
        /// Limit and Offset are nullable so paging can be left unset; SaveSettings defaults to
        /// false when absent.
        /// </summary>
        [DataMember]
        public int? Limit { get; set; }

        [DataMember]
        public bool SaveSettings { get; set; }

        [DataMember]
        public int? Offset { get; set; }
    }
}
