using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Common.NoRequest
{
    /// <summary>
    /// Use to indicate that a certain TDomainEntity (that inherits from IIdentifiableEntity) does not require a combo for linking request
    /// </summary>
    [DataContract]
    public class NoComboForLinkingRequest<TDomainEntity> : IRequestComboForLinking, IReturn<ElementsForLinkingResponseCollection>, IRelatedTo<TDomainEntity>
        where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        /// <summary>
        /// Members follow IRequestComboForLinking so this placeholder can take the place of a real
        /// linking request for TDomainEntity.
        /// </summary>
        [DataMember]
        public bool DontShowClosed { get; set; }
        [DataMember]
        public int? FolderId { get; set; }
        [DataMember]
        public int ProjectId { get; set; }
        [DataMember]
        public string Search { get; set; }
    }
}
