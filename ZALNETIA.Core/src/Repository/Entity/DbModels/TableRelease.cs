/*
 * Maps rows of dbo.Releases through ServiceStack OrmLite. The key property Id keeps the column
 * name Id, and it is a different column from the nullable ReleaseId. Both DateCreated and
 * DateUpdated carry Compute, so OrmLite leaves both timestamps out of the INSERT and UPDATE
 * statements it builds for this class. FolderId, ReleaseId, ParentId, OwnerUserId and
 * AssigneeUserId are nullable, so a row can exist without those links. ProjId, SeqNum, Title,
 * ReleaseType, StatusCode, IsActive and IsAutoAdjustEstDates are marked required.
 */
using ServiceStack.DataAnnotations;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
	[Alias("Releases")]
    public class TableRelease : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Alias repeats the property name, so the mapped column is Id rather than a table-specific
        /// name.
        /// </summary>
        [Alias("Id")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }
        
        public int? FolderId { get; set; }
        
        public int? ReleaseId { get; set; }
        
        public int? ParentId { get; set; }
        
        [Required]
        public string ReleaseType { get; set; }
        
        [Required]
        public string Title { get; set; }
        
        public string Description { get; set; }
        
        public int? OwnerUserId { get; set; }
        
        public int? AssigneeUserId { get; set; }
        
        [Required]
        public string IsAutoAdjustEstDates { get; set; }
        
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        
        /// <summary>
        /// DateUpdated is marked Compute here too, so a value assigned to it is not written by
        /// OrmLite.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        
        public int? CreateUserId { get; set; }
        
        /// <summary>
        /// UpdateUserId is nullable and not required here, so a release can be saved with NULL in
        /// it.
        /// </summary>
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
        
        [Required]
        public string StatusCode { get; set; }
        
        [Required]
        public string IsActive { get; set; }
        
        public string Custom1 { get; set; }
        
        public string Custom2 { get; set; }
        
        public string Custom3 { get; set; }
        
        public string Custom4 { get; set; }
        
        public string Custom5 { get; set; }
        
        public string Custom6 { get; set; }
        
        public string Custom7 { get; set; }
        
        public string Custom8 { get; set; }
        
        public string Custom9 { get; set; }
        
        public string Custom10 { get; set; }
        
        /// <summary>
        /// EstStartDate and EstFinishDate are nullable, and the class does not check that the start
        /// falls before the finish.
        /// </summary>
        public DateTime? EstStartDate { get; set; }
        
        public DateTime? EstFinishDate { get; set; }
        
        /// <summary>
        /// SeqNum is a required, non-nullable int, so an unset value is written as 0.
        /// </summary>
        [Required]
        public int SeqNum { get; set; }
        
        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }
        
        public int? FormatVersion { get; set; }

    }

}
