/*
 * Defines the payload for the linking lookup: each element pairs a list's integer Id with its
 * Title, and the collection carries those elements in Results next to the shared
 * CollectionResponseMetadata.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.LinkedItem.List
{
    [Api(Description = "LinkedItem service")]
    [DataContract]
    public class ListsElementsForLinkingResponse : IResponseDto
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [Description("The list’s identifier")]
        public int Id { get; set; }

        [DataMember(Name = "Title", IsRequired = true)]
        [Description("The list’s title")]
        public string Title { get; set; }
    }

    [Api]
    [DataContract]
    public class ListsElementsForLinkingResponseCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Holds the elements in whatever order the caller placed them, since this class neither
        /// sorts nor pages them.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of elements")]
        public List<ListsElementsForLinkingResponse> Results { get; set; }
    }
}
