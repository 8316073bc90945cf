/*
 * A data contract for one folder record, with every member serialized under its property name. Ids
 * are plain ints and dates are plain DateTime, so unset values go out as 0 and DateTime.MinValue
 * instead of being omitted. Yes/no flags such as IsPublic, IsActive and IsVersion are strings
 * whose accepted values are fixed by the reader.
 */
using System;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;


namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class Folder : ISoapObject
    {
        [System.Runtime.Serialization.DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Description")]
        public string Description { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "EntityCode")]
        public string EntityCode { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "IsPublic")]
        public string IsPublic { get; set; }

        /// <summary>
        /// OwnerUserId and OwnerUserName are separate members, and nothing in this type keeps them
        /// consistent with each other.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DeptId")]
        public int DeptId { get; set; }

        /// <summary>
        /// ParentName and FullFolderName are independent strings, and nothing in this type builds
        /// one from the other or from FolderName. Code that renames a folder has to set each of
        /// them itself.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ParentName")]
        public string ParentName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "IsActive")]
        public string IsActive { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "IsVersion")]
        public string IsVersion { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "FullFolderName")]
        public string FullFolderName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "OwnerUserName")]
        public string OwnerUserName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Set independently of DateCreated; nothing here requires it to come after DateCreated.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "UserName")]
        public string UserName { get; set; }

    }
}
