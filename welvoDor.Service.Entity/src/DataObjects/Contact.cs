/*
 * Carries one contact record as a data contract in the same namespace as Bug, with only
 * auto-properties and no logic, validation or shared state. Every property is a data member named
 * after itself, so the Name arguments hold the wire element names fixed against renames in code.
 * Ids, counts and dates are non-nullable, so elements absent from a message deserialize as 0 or
 * DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Entity.DataObjects
{
    /// <summary>
    /// With no Order on any member, DataContractSerializer emits members in ordinal order of Name;
    /// for example AssigneeUserId is written before ContactId even though it is declared later.
    /// </summary>
    [DataContract(Namespace = "http://www.tracker.example/")]
    public class Contact : Custom, ISoapObject
    {
        /// <summary>
        /// A missing element is allowed because IsRequired stays false, and it leaves this id at 0,
        /// the same value an explicit 0 gives.
        /// </summary>
        [DataMember(Name = "ContactId")]
        public int ContactId { get; set; }

        [DataMember(Name = "ContactPerson")]
        public string ContactPerson { get; set; }

        [DataMember(Name = "CompanyName")]
        public string CompanyName { get; set; }

        [DataMember(Name = "Email")]
        public string Email { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "WorkPhone")]
        public string WorkPhone { get; set; }

        [DataMember(Name = "HomePhone")]
        public string HomePhone { get; set; }

        [DataMember(Name = "CellPhone")]
        public string CellPhone { get; set; }

        [DataMember(Name = "OtherPhone")]
        public string OtherPhone { get; set; }

        [DataMember(Name = "Pager")]
        public string Pager { get; set; }

        [DataMember(Name = "Fax")]
        public string Fax { get; set; }

        [DataMember(Name = "Website")]
        public string Website { get; set; }

        [DataMember(Name = "Status")]
        public string Status { get; set; }

        [DataMember(Name = "ContactType")]
        public string ContactType { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Both dates are non-nullable DateTime values, so a contact with no such date carries
        /// DateTime.MinValue, and that value is still serialized since EmitDefaultValue is left
        /// true.
        /// </summary>
        [DataMember(Name = "Date1stContact")]
        public DateTime Date1stContact { get; set; }

        [DataMember(Name = "DateCallBack")]
        public DateTime DateCallBack { get; set; }

        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// Held as a single string, so no structure of its parts is enforced here.
        /// </summary>
        [DataMember(Name = "PrimaryAddress")]
        public string PrimaryAddress { get; set; }

        [DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        /// <summary>
        /// Kept as a string, unlike the integer ids, so the identifier text passes through without
        /// parsing.
        /// </summary>
        [DataMember(Name = "OutlookId")]
        public string OutlookId { get; set; }

        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }

        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        [DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        /// <summary>
        /// These counts are plain values filled in by callers; nothing in this type computes or
        /// checks them.
        /// </summary>
        [DataMember(Name = "NbrEvents")]
        public int NbrEvents { get; set; }

        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }

        [DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }

        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }

        [DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "UserName")]
        public string UserName { get; set; }
    }
}
