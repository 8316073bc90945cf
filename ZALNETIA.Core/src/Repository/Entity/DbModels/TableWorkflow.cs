/*
 * Maps the Workflows table in the dbo schema for ServiceStack OrmLite and tags it
 * [Cacheable("Workflows")], in the same way that ViewValidation is tagged with its own name;
 * ViewWorkflow reads these same columns back with an added UserName.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using RequiredAttribute = System.ComponentModel.DataAnnotations.RequiredAttribute;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Cacheable("Workflows")]
    [Alias("Workflows")]
    public class TableWorkflow : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id maps to the WorkflowId column, and [AutoIncrement] has the database assign it on
        /// insert.
        /// </summary>
        [Alias("WorkflowId")]
        [NotUpdatableField]
        [AutoIncrement]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public string FormName { get; set; }

        [DoNotCopyToRecordset]  // A valid ProjId === 0 but NULLs are not allowed -- backwards compatibility
        public int? ProjId { get; set; }

        [Required]
        public string Status { get; set; }

        [Required]
        public string StatusTransition { get; set; }

        [Required]
        public string IsAllowed { get; set; }

        /// <summary>
        /// [Compute] keeps DateCreated out of OrmLite's insert and update statements, so its value
        /// comes from the database.
        /// </summary>
        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateCreated { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateUpdated { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }

        public int? AssigneeUserId { get; set; }

        public string StatusTemporalTransition { get; set; }
    }
}
