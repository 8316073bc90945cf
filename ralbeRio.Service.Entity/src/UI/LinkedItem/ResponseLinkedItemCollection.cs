/*
 * Wraps the linked items returned to the UI: Metadata describes the collection as a whole and
 * Results holds one LinkedItemResponse per link. It is the declared result of the test
 * linked-items GET request.
 */
using System.Collections.Generic;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

using System.Runtime.Serialization;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.UI.LinkedItem
{
    [DataContract]
	[ApiAttribute]
    public class ResponseLinkedItemCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of linked items")]
        public List<LinkedItemResponse> Results { get; set; }
    }
}
