/*
 * Response to EntitiesGetRequest. Metadata describes the collection and Results lists
 * EntitiesResponse items. Both are marked IsRequired in the data contract, so a
 * DataContractSerializer rejects a payload missing either.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Integration.Entities
{
    [DataContract]
    [Api]
    public class ResponseEntitiesCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of entities")]
        public List<EntitiesResponse> Results { get; set; }
    }
}
