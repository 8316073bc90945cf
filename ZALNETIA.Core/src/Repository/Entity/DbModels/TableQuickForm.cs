/*
 * Describes one row of dbo.QuickForms for ServiceStack OrmLite, with the int Id mapped to the
 * FormId column and assigned by the database. Most columns are plain strings, including CanAdd,
 * CanUpdate, CanDelete, TableName and PKName. The class stores their text without checking its
 * format, so their meaning depends on the code that reads them.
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
	[Alias("QuickForms")]
    public class TableQuickForm : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("FormId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        
        [Required]
        public string FormName { get; set; }
        
        [Required]
        public string FormCaption { get; set; }
        
        [Required]
        public string FormCaptionQuickEdit { get; set; }
        
        [Required]
        public string CanAdd { get; set; }
        
        [Required]
        public string CanUpdate { get; set; }
        
        [Required]
        public string CanDelete { get; set; }
        
        /// <summary>
        /// Class, TableName and DateFormat are required strings, and the class applies no format
        /// check of its own to them.
        /// </summary>
        [Required]
        public string Class { get; set; }
        
        public string EntityCode { get; set; }
        
        [Required]
        public string TableName { get; set; }
        
        public string PKName { get; set; }
        
        [Required]
        public string HasChildForm { get; set; }
        
        [Required]
        public string DateFormat { get; set; }
        
        public string ComboBoxType { get; set; }
        
        public string HelpURL { get; set; }
        
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        
        /// <summary>
        /// Compute keeps DateCreated out of INSERT and UPDATE statements, so only the value the
        /// database holds is read back; DateUpdated below must be set by the caller.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        
        public string Behaviors { get; set; }
        
        public string ListTypeCode { get; set; }
        
        /// <summary>
        /// PartnerId is nullable, so a form without a partner keeps NULL instead of 0.
        /// </summary>
        public int? PartnerId { get; set; }
        
        /// <summary>
        /// DefaultWhereClause and DefaultOrderBy are held as free text, and nothing in this class
        /// checks their content.
        /// </summary>
        public string DefaultWhereClause { get; set; }
        
        public string DefaultOrderBy { get; set; }
        
        public string DataSource { get; set; }

    }

}
