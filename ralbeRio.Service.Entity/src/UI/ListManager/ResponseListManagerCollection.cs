/*
 * Response for a list of list managers: CollectionResponseMetadata plus Results, a list of
 * ListManagerResponseSingle, which is the type the post request declares as its return.
 */
namespace ralbeRio.Service.Entity.UI.ListManager
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;

    [DataContract]
    [Api]
    public class ResponseListManagerCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of ListManagers")]
        public List<ListManagerResponseSingle> Results { get; set; }
    }
}
