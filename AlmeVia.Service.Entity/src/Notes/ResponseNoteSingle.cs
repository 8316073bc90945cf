/*
 * Carries one note back to the client, both as the reply to the single-note GET, POST and PUT
 * requests and as each element of the notes collection. It echoes EntityId and EntityCode, so a
 * note names its item on its own.
 */
using System;
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Notes
{
    public class ResponseNoteSingle : IResponseDto, IEmbeddedDto, IIdentifiableDto
    {
        [Description("The note’s identifier")]
        public int Id { get; set; }

        [Description("The identifier of the entity (item), to which the note belongs")]
        public int EntityId { get; set; }

        [Description("The type of the item (Defect, Release and so on), to which the note belongs")]
        public string EntityCode { get; set; }

        [Description("The note’s contents (can include HTML markup)")]
        public string Description { get; set; }

        [Description("The date and time when the note was created")]
        public DateTime DateCreated { get; set; }

        [Description("The date and time of the last update of the note")]
        public DateTime DateUpdated { get; set; }
        
        /// <summary>
        /// This matches the OriginalId that the POST and PUT requests accept.
        /// </summary>
        [Description("Use for importing purposes. Contains the id of the original item")]
        public int OriginalId { get; set; }

        /// <summary>
        /// Seq places the note among its item's notes; Id, not Seq, is what the by-ID routes
        /// address.
        /// </summary>
        [Description("Position of the note in the list of notes associated with the item")]
        public int Seq { get; set; }

        [Description("The identifier of the last user, who updated the note")]
        public int UpdateUserId { get; set; }

        [Description("The name of the last user, who updated the note (Last Name, First Name)")]
        public string UserName { get; set; }
    }
}
