/*
 * Maps rows of dbo.RecurringTasks for ServiceStack OrmLite, with Id stored in the RecurringTaskId
 * column. Every other column is marked required. FKId and EntityCode are stored together with the
 * three Recurrence columns, a Description and an OwnerUserId.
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
	[Alias("RecurringTasks")]
    public class TableRecurringTask : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("RecurringTaskId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        
        [Required]
        public int FKId { get; set; }
        
        [Required]
        public string EntityCode { get; set; }
        
        [Required]
        public string RecurrenceTypeCode { get; set; }
        
        /// <summary>
        /// RecurrenceUnits is a plain int with no range check here, so 0 or a negative value is
        /// stored as given.
        /// </summary>
        [Required]
        public int RecurrenceUnits { get; set; }
        
        [Required]
        public string RecurrenceDuration { get; set; }
        
        [Required]
        public string Description { get; set; }
        
        [Required]
        public int OwnerUserId { get; set; }
        
        /// <summary>
        /// DateCreated is computed by the database and skipped on writes, while DateUpdated and
        /// UpdateUserId are sent as the caller sets them.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        
        /// <summary>
        /// UpdateUserId is non-nullable, so it is written as 0 when the caller does not set it.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

    }

}
