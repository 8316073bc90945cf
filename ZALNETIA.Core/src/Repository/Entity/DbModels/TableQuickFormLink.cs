/*
 * Maps rows of dbo.QuickFormLinks through ServiceStack OrmLite, with Id stored in the LinkId
 * column and generated on insert. FormId is a required int while DestinationFormId is nullable, so
 * every row carries a FormId value but may leave the destination empty.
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
	[Alias("QuickFormLinks")]
    public class TableQuickFormLink : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("LinkId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        
        [Required]
        public int FormId { get; set; }
        
        [Required]
        public string LinkName { get; set; }
        
        [Required]
        public string LinkURL { get; set; }
        
        /// <summary>
        /// LinkCountSQL is optional text that the class stores without parsing.
        /// </summary>
        public string LinkCountSQL { get; set; }
        
        [Required]
        public string DisplayIfMissing { get; set; }
        
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        
        /// <summary>
        /// The security columns and TargetWindow are optional strings with no default here, so a
        /// row that leaves them unset stores NULL.
        /// </summary>
        public string SecurityEntityCode { get; set; }
        
        public string SecurityAccess { get; set; }
        
        public string IsSecurityAdmin { get; set; }
        
        public string AndOrSecurityAdmin { get; set; }
        
        public string TargetWindow { get; set; }
        
        public int? DestinationFormId { get; set; }

    }

}
