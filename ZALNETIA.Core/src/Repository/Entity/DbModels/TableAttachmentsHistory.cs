/*
 * Maps one row of dbo.AttachmentsHistory for ServiceStack OrmLite. Each row records a column name
 * with its old and new values as strings, tied to a FKId and carrying an ActionId Guid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("AttachmentsHistory")]
    public class TableAttachmentsHistory : IDbEntity, IIdentifiableEntity<Guid>
    {
        /// <summary>
        /// The Guid key has no AutoIncrement or Compute, so a value must be assigned before insert.
        /// </summary>
        [Required]
        [PrimaryKey]
        [Alias("Id")]
        [NotUpdatableField]
        public Guid Id { get; set; }
        
        [Required]
        public Guid ActionId { get; set; }
        
        [Required]
        public int FKId { get; set; }
        
        [Required]
        public string ColName { get; set; }
        
        /// <summary>
        /// Values are stored as text whatever the type of the named column. Either value may be
        /// null.
        /// </summary>
        public string OldValue { get; set; }
        
        public string NewValue { get; set; }
        
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
        
        /// <summary>
        /// Computed: OrmLite reads it but never writes it from this class.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        
        public int? FormatVersion { get; set; }
    }
}
