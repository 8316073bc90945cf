/*
 * Drill-down rows, each a dictionary from string keys to values, with a CollectionResponseMetadata
 * alongside. Both members are marked required in the data contract.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    [DataContract]
    [Api]
    public class DashboardDrillDownDataResponse : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        public List<Dictionary<string, object>> Results { get; set; }
    }
}
