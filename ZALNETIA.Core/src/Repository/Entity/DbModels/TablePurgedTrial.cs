/*
 * Maps rows of dbo.PurgedTrials through ServiceStack OrmLite, with the int Id aliased to the
 * TrialId column and generated by the database on insert. Apart from Id, the six payer address
 * columns are the only properties without Required; every other column is marked required.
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
	[Alias("PurgedTrials")]
    public class TablePurgedTrial : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("TrialId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        
        [Required]
        public string AppCode { get; set; }
        
        [Required]
        public string CompanyName { get; set; }
        
        [Required]
        public string DeptName { get; set; }
        
        [Required]
        public string PayerName { get; set; }
        
        [Required]
        public string PayerEmail { get; set; }
        
        [Required]
        public string PayerPhone { get; set; }
        
        public string PayerAddress1 { get; set; }
        
        public string PayerAddress2 { get; set; }
        
        public string PayerCity { get; set; }
        
        public string PayerState { get; set; }
        
        public string PayerPostalCode { get; set; }
        
        public string PayerCountry { get; set; }
        
        /// <summary>
        /// DateBegin and DateEnd are non-nullable, so both should be assigned; an unset one holds
        /// DateTime.MinValue rather than NULL.
        /// </summary>
        [Required]
        public DateTime DateBegin { get; set; }
        
        [Required]
        public DateTime DateEnd { get; set; }
        
        [Required]
        public string MarketingCode { get; set; }
        
        /// <summary>
        /// DateUpdated is written as the caller sets it, while DateCreated below carries Compute
        /// and is left out of inserts and updates.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

    }

}
