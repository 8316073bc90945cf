/*
 * Wraps the sync detail records for one project mapping in a response that pairs collection
 * metadata with the list of ProjectMappingDetailsResponse items. Both members are marked required
 * in the data contract.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.ViewIntegration.Details
{
    [DataContract]
    [Api]
    public class ProjectMappingDetailsCollectionResponse : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of synchronization detail records")]
        public List<ProjectMappingDetailsResponse> Results { get; set; }
    }
}
