/*
 * Maps rows of the dbo.View_TaskTemplates view to objects through ServiceStack OrmLite attributes,
 * with Id as the key. UserName, the four Nbr counts and IsCompanyWide are flagged
 * NotUpdatableField alongside the key. ProjId and the audit columns are flagged
 * DoNotCopyToRecordset. DateCreated is marked Compute, so OrmLite reads it but leaves it out of
 * INSERT and UPDATE statements.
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
    [Alias("View_TaskTemplates")]
    public class ViewTaskTemplate: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The alias maps this property to the TaskTemplateId column, so a by-id read such as
        /// SingleById(5) filters on TaskTemplateId = 5. IHasId&lt;int&gt; and PrimaryKey both point
        /// at this property.
        /// </summary>
        [Alias("TaskTemplateId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }
        
        [Required]
        public int DeptId { get; set; }
        
        [Required]
        public string TaskTemplateName { get; set; }
        
        public string Description { get; set; }
        
        /// <summary>
        /// IsPublic and IsCompanyWide are strings, not bool, so callers compare text values instead
        /// of testing a flag.
        /// </summary>
        public string IsPublic { get; set; }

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
        public string UserName { get; set; }
        
        /// <summary>
        /// The counts are nullable, so null and 0 are distinct values.
        /// </summary>
        [NotUpdatableField]
        public int? NbrNotes { get; set; }
        
        [NotUpdatableField]
        public int? NbrFiles { get; set; }
        
        [NotUpdatableField]
        public int? NbrEvents { get; set; }
        
        [NotUpdatableField]
        public int? NbrTasks { get; set; }
        
        [NotUpdatableField]
        [Required]
        public string IsCompanyWide { get; set; }
    }
}
