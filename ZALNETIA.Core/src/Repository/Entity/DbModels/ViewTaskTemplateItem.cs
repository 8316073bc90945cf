/*
 * Maps rows of the dbo.View_TaskTemplateItems view to objects through OrmLite attributes, with Id
 * read from the TaskTemplateItemId column. Its TaskTemplateId property has the same column name
 * that ViewTaskTemplate maps to its Id. TaskTemplateName and UserName are flagged
 * NotUpdatableField like the key, and DateCreated is Compute, so inserts and updates omit it.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_TaskTemplateItems")]
    public class ViewTaskTemplateItem: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("TaskTemplateItemId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// TaskTemplateId is required but not flagged DoNotCopyToRecordset, unlike the audit
        /// columns below.
        /// </summary>
        [Required]
        public int TaskTemplateId { get; set; }
        
        [Required]
        public string TaskTemplateItemName { get; set; }
        
        /// <summary>
        /// Seq has no uniqueness or range rule in the model. Predecessor is nullable, so an item
        /// may have none.
        /// </summary>
        [Required]
        public int Seq { get; set; }
        
        /// <summary>
        /// EstHrs is decimal, so a value such as 2.25 keeps its exact digits.
        /// </summary>
        [Required]
        public decimal EstHrs { get; set; }
        
        public int? Predecessor { get; set; }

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
        
        [NotUpdatableField]
        [Required]
        public string TaskTemplateName { get; set; }
        
        [NotUpdatableField]
        public string UserName { get; set; }
    }
}
