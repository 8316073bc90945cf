/*
 * Reply for a list request: a metadata block plus a list of CustomFieldResponseSingle items, both
 * marked required in the data contract. It is the type named by the IReturn of
 * CustomFieldRequestCollectionBase.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    [DataContract]
    [Api]
    public class CustomFieldResponseCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of custom fields")]
        public List<CustomFieldResponseSingle> Results { get; set; }
    }
}
