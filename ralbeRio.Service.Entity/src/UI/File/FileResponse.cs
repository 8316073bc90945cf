using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.File
{
    /// <summary>
    /// An attachment as returned by the file routes of the entities. A temporary upload is
    /// returned in the same shape, with only TemporaryFileName and FileName set.
    /// </summary>
    [DataContract]
    public class FileResponse : IResponseDto, IRelatedTo<FileAttachment>
    {
        [DataMember(Name = "Id")]
        [Description("The ID of the attachment")]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId")]
        [Description("The ID of the project")]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the entity (defect, test and so on) that holds the attachment.
        /// </summary>
        [DataMember(Name = "FKId")]
        [Description("The ID of the entity that contains the attachment")]
        public int FKId { get; set; }

        [DataMember(Name = "EntityCode")]
        [Description("The entity code of the entity that contains the attachment")]
        public string EntityCode { get; set; }

        /// <summary>
        /// Set only for a temporary upload: the name to pass on to the POST, PUT, PATCH or bulk-add
        /// requests of an entity's attachments.
        /// </summary>
        [DataMember(Name = "TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "FileName")]
        [Description("The file name, URL or UNC path")]
        public string FileName { get; set; }

        [DataMember(Name = "Title")]
        [Description("The user-friendly name (title) of the attachment")]
        public string Title { get; set; }

        [DataMember(Name = "Comments")]
        [Description("Comments for the attachment")]
        public string Comments { get; set; }

        /// <summary>
        /// The attachment type code (FileAttachment.AttachmentTypeCode), such as File or Link.
        /// </summary>
        [DataMember(Name = "FileType")]
        [Description("The file type")]
        public string FileType { get; set; }

        [DataMember(Name = "DateCreated")]
        [Description("The date and time when the attachment was created")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        [Description("The date and time the attachment was last updated")]
        public DateTime DateUpdated { get; set; }

        [DataMember(Name = "UpdateUserId")]
        [Description("The ID of the user who last updated the attachment")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "UserName")]
        [Description("The name of the user who last updated the attachment")]
        public string UserName { get; set; }
    }
}
