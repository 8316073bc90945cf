/*
 * Declares a combobox request contract tied to TDomainEntity through IRelatedTo, for entities that
 * have no combobox request of their own. It returns a ComboboxResponse and holds only serialized
 * members, with no behaviour.
 */
using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Common.NoRequest
{
    /// <summary>
    /// Use to indicate that a certain TDomainEntity (that inherits from IIdentifiableEntity) does not require a combobox request
    /// </summary>
    [DataContract]
    public class NoComboboxRequest<TDomainEntity> : IRequestCombobox, IReturn<ComboboxResponse>, IRelatedTo<TDomainEntity>
        where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        /// <summary>
        /// ProjectId is the only member marked IsRequired; the others may be absent from serialized
        /// input.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember]
        public int? FolderId { get; set; }
        [DataMember]
        public int? FilterId { get; set; }
        [DataMember]
        public string Filter { get; set; }
        [DataMember]
        public bool ShowInactive { get; set; }

        /// <summary>
        /// Offset and Limit are nullable, so paging may be left unset.
        /// </summary>
        [DataMember]
        public int? Offset { get; set; }
        [DataMember]
        public int? Limit { get; set; }

        [DataMember]
        public bool SaveSettings { get; set; }

    }
}
