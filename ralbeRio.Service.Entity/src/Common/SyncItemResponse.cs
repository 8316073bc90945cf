/*
 * Describes items linked to an external system. Each SyncItemResponse holds an Id, an ExternalId,
 * a Url and a BugTrackerName. SyncItemsReponseCollection wraps a list of these items with
 * CollectionResponseMetadata, which is the same envelope the other collection replies use.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Common
{
    [DataContract]
    [Api]
    public class SyncItemResponse : IResponseDto
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        /// <summary>
        /// This field is a string, unlike the integer Id, so the external key can take any form.
        /// </summary>
        [DataMember(Name = "ExternalId")]
        public string ExternalId { get; set; }

        [DataMember(Name = "Url")]
        public string Url { get; set; }

        [DataMember(Name = "BugTrackerName")]
        public string BugTrackerName { get; set; }
    }

    [DataContract]
    [Api]
    public class SyncItemsReponseCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        public List<SyncItemResponse> Results { get; set; }
    }
}
