/*
 * Defines the reply for lists of items that can be linked, where each item carries an Id, a Title
 * and a StatusCode. A collection wraps a List of such items together with
 * CollectionResponseMetadata. The generic base lets item types derived from
 * ElementsForLinkingResponse reuse the same envelope, and ElementsForLinkingResponseCollection
 * closes it over the plain item type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Common
{
    [DataContract]
    [Api]
    public class ElementsForLinkingResponse : IResponseDto
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }
        [DataMember(Name = "Title")]
        public string Title { get; set; }
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }
    }


    [DataContract]
    public class ElementsForLinkingResponseCollectionBase<TResponse> : IResponseDto where TResponse : ElementsForLinkingResponse
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        public List<TResponse> Results { get; set; }
    }

    [DataContract]
    [Api]
    public class ElementsForLinkingResponseCollection : ElementsForLinkingResponseCollectionBase<ElementsForLinkingResponse>
    {

    }
}
