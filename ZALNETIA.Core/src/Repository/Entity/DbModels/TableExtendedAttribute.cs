/*
 * Maps dbo.ExtendedAttributes, extra data attached to a row of another entity, found by FKId
 * together with EntityCode. Besides counts of notes, events, files, tasks and escalations, it
 * stores user ids next to display names, such as AssigneeUserId with AssignedToName. Of these ids,
 * only OpenedBy, ClosedBy, ResolvedBy and UpdateUserId are marked DoNotCopyToRecordset. Their name
 * fields and the assignee and owner ids are not.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo")]
    [Alias("ExtendedAttributes")]
    public partial class TableExtendedAttribute : IDbEntity , IHasId<int>, IIdentifiableEntity<int> {
        [Alias("ExtendedAttributeId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// FKId is a bare int with no type of its own, so it is read together with the required
        /// EntityCode beside it.
        /// </summary>
        [Required]
        public int FKId { get; set; }
        [Required]
        public string EntityCode { get; set; }
        public string LatestNotes { get; set; }
        public int? NbrNotes { get; set; }
        public int? NbrEvents { get; set; }
        public int? NbrFiles { get; set; }
        public int? FolderId { get; set; }
        public string FolderName { get; set; }
        public int? AssigneeUserId { get; set; }
        public string AssignedToName { get; set; }
        [DoNotCopyToRecordset]
        public int? OpenedBy { get; set; }
        public string OpenedByName { get; set; }
        [DoNotCopyToRecordset]
        public int? ClosedBy { get; set; }
        public string ClosedByName { get; set; }
        [DoNotCopyToRecordset]
        public int? ResolvedBy { get; set; }
        public string ResolvedByName { get; set; }
        public int? OwnerUserId { get; set; }
        public string OwnerName { get; set; }
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
        public string UserName { get; set; }
        public int? NbrTasks { get; set; }
        public int? NbrEscalations { get; set; }
        public DateTime? DateLastEscalated { get; set; }
        public int? LastEscalationRuleId { get; set; }
        public string LastEscalationRule { get; set; }
        public int? NbrFilesNotSecured { get; set; }
        /// <summary>
        /// LastActionId is a nullable Guid, unlike the int ids around it.
        /// </summary>
        public Guid? LastActionId { get; set; }
        public string FolderIsActive { get; set; }
    }
}
