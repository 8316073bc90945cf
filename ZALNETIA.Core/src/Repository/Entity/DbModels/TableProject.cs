/*
 * Maps one row of the dbo.Projects table for ServiceStack OrmLite. The class-level Schema and
 * Alias attributes name the table, and the property attributes decide which columns the database
 * generates or computes. The interfaces let shared repository code handle the record by its int
 * Id. Non-nullable properties such as DeptId and UpdateUserId always carry a value, 0 when unset,
 * while the nullable dates, hours and costs map to columns that can hold NULL.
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
	[Alias("Projects")]
    public class TableProject : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The property is named Id to satisfy IHasId&lt;int&gt;, but Alias maps it to the ProjId
        /// column; AutoIncrement has the database assign it on insert, so a new record can leave it
        /// at 0.
        /// </summary>
        [Alias("ProjId")]
        [AutoIncrement]
        [NotUpdatableField]
		[DoNotCopyToRecordset]
        [PrimaryKey]
        public int Id { get; set; }
        
        [Required]
        public int DeptId { get; set; }
        
        [Required]
        public string ProjName { get; set; }
        
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        
        /// <summary>
        /// Compute makes OrmLite read this column back but leave it out of INSERT and UPDATE
        /// statements. DateUpdated below has no Compute, so the caller must set it, since an unset
        /// DateTime is DateTime.MinValue.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        
        /// <summary>
        /// The scheduled and actual begin and end dates are nullable, so a project without them
        /// stores NULL rather than a default date.
        /// </summary>
        public DateTime? DateBeginScheduled { get; set; }
        
        public DateTime? DateBeginActual { get; set; }
        
        public DateTime? DateEndScheduled { get; set; }
        
        public DateTime? DateEndActual { get; set; }
        
        public decimal? EstHrs { get; set; }
        
        public decimal? ActualHrs { get; set; }
        
        public decimal? EstCost { get; set; }
        
        public decimal? ActualCost { get; set; }
        
        public string IsAutoCalc { get; set; }
        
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

        public int? FormatVersion { get; set; }

    }

}
