/*
 * Reply DTO describing one folder: its identity, its place in the folder tree, the project and
 * item type it belongs to, its active and public flags, timestamps and the users tied to it. Its
 * members are documented with System.ComponentModel.Description instead of ApiMember.
 */
using ServiceStack.ServiceHost;
using System;
using System.ComponentModel;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Folders
{
    [Api("Folders service")]
    public class ResponseFolderSingle : IResponseDto, IIdentifiableDto
    {
        [Description("The ID of the folder")]
        public int Id { get; set; }
        /// <summary>
        /// ParentId is a non-nullable int, so every folder carries some parent value; this type
        /// does not say which value marks a top-level folder.
        /// </summary>
        [Description("The ID of the parent folder")]
        public int ParentId { get; set; }
        [Description("The ID of the project")]
        public int ProjectId { get; set; }
        /// <summary>
        /// EntityCode names the kind of item stored in the folder, so folders are typed by entity
        /// within a project.
        /// </summary>
        [Description("The entity code of the item that is stored in the folder")]
        public string EntityCode { get; set; }
        [Description("The name of the folder")]
        public string FolderName { get; set; }
        [Description("Specifies whether the folder is enabled (active)")]
        public bool IsActive { get; set; }
        [Description("The description of the parent folder")]
        public string Description { get; set; }
        [Description("Specifies whether the folder is public")]
        public bool IsPublic { get; set; }
        [Description("The date and time of the create of the folder")]
        public DateTime DateCreated { get; set; }
        [Description("The date and time of the last update of the folder")]
        public DateTime DateUpdated { get; set; }
        /// <summary>
        /// UpdateUserId and OwnerUserId are separate, so the owner and the last editor of a folder
        /// can differ.
        /// </summary>
        [Description("The identifier of the last user, who updated the folder")]
        public int UpdateUserId { get; set; }
        [Description("The identifier of the owner user")]
        public int OwnerUserId { get; set; }
        [Description("The name of the parent folder")]
        public string ParentName { get; set; }
        /// <summary>
        /// FullFolderName is a separate field from FolderName and ParentName, so the full name is
        /// delivered ready-made rather than assembled by the client.
        /// </summary>
        [Description("The full name of the folder")]
        public string FullFolderName { get; set; }
        /// <summary>
        /// UpdatedUserName and CreatedUserName are described in the Last Name, First Name format.
        /// </summary>
        [Description("The name of the last user, who updated the folder (Last Name, First Name)")]
        public string UpdatedUserName { get; set; }
        [Description("The name of the user, who created the folder (Last Name, First Name)")]
        public string CreatedUserName { get; set; }
    }
}
