using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Note
{
    /// <summary>
    /// Note
    /// </summary>
    [DataContract, Api(Description = "Note service")]
    public class NoteResponse : IEntityIdSpecificDto<int>, IResponseDto
    {
        /// <summary>
        /// The note’s identifier
        /// </summary>
        [DataMember(Name = "Id"), Description("The note’s identifier")]
        public int Id { get; set; }

        /// <summary>
        /// The note’s contents
        /// </summary>
        [DataMember(Name = "Description"), Description("The note’s contents")]
        public string Description { get; set; }

        /// <summary>
        /// The name of the last user, who updated the note (Last Name, First Name)
        /// </summary>
        [DataMember(Name = "UpdateUser"), Description("The name of the last user, who updated the note (Last Name, First Name)")]
        public string UpdateUser { get; set; }

        /// <summary>
        /// The date and time when the note was created
        /// </summary>
        [DataMember(Name = "DateCreated"), Description("The date and time when the note was created")]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Given an empty Description, so the published metadata carries no text for this member.
        /// </summary>
        [DataMember(Name = "AllowEdit"), Description("")]
        public bool AllowEdit { get; set; }

        /// <summary>
        /// Like AllowEdit, a plain bool that is always sent, so a client reads false whenever it is
        /// not set.
        /// </summary>
        [DataMember(Name = "AllowDelete"), Description("")]
        public bool AllowDelete { get; set; }
    }
}
