/*
 * Response for the filter list route, where Metadata describes the collection and Results holds
 * one FilterResponse summary per filter rather than the full record with conditions.
 */
namespace ralbeRio.Service.Entity.UI.Filter
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;

    [DataContract]
    [Api]
    public class ResponseFilterCollection: IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of filters")]
        public List<FilterResponse> Results { get; set; }
    }
}
