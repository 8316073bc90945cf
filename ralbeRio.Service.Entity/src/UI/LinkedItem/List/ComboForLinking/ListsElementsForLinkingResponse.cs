/*
 * Defines the reply for the combo-for-linking request: a collection wraps shared collection
 * metadata around a list of entries, each an integer id with its title.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.List.ComboForLinking
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    public class ListsElementsForLinkingResponse : IResponseDto
    {
        /// <summary>
        /// Integer id of the element. Paired with Title, it fills one combo entry.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [Description("The list’s identifier")]
        public int Id { get; set; }

        [DataMember(Name = "Title", IsRequired = true)]
        [Description("The list’s title")]
        public string Title { get; set; }
    }

    [DataContract]
    [Api]
    public class ListsElementsForLinkingResponseCollection : IResponseDto
    {
        /// <summary>
        /// Marked required, as is Results, so the contract expects both members in every serialized
        /// collection.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }
        
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of elements")]
        public List<ListsElementsForLinkingResponse> Results { get; set; }
    }
}
