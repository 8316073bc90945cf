/*
 * Response body for a note list. Results holds one NoteResponse per note and Metadata holds the
 * collection's metadata. Both members are marked required in the data contract, so a reply should
 * include them even when the list is empty.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Note
{
    [DataContract, Api]
    public class ResponseNoteCollection : IResponseDto
    {
        /// <summary>
        /// Result collection metadata
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// An array of notes
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true), Description("An array of notes")]
        public List<NoteResponse> Results { get; set; }
    }
}
