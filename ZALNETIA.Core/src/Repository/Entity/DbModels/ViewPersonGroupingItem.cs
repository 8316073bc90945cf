/*
 * Maps rows of the dbo.View_PersonGroupingItems view through OrmLite. Each row links a person
 * grouping, a user, a form and a database field name. Only PersonGroupingId, GroupType and
 * DBFieldName lack the NotUpdatableField marker.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_PersonGroupingItems")]
    public class ViewPersonGroupingItem : IDbEntity, IIdentifiableEntity<int>
    {
        [Required]
        public int PersonGroupingId { get; set; }
        [Required]
        [NotUpdatableField]
        public int UserId { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        [NotUpdatableField]
        public int ProjId { get; set; }
        [Required]
        [NotUpdatableField]
        public string FormName { get; set; }
        /// <summary>
        /// Compute makes OrmLite leave DateCreated out of inserts and updates, so its value comes
        /// from the database.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        [NotUpdatableField]
        public DateTime DateCreated { get; set; }
        [Required]
        [NotUpdatableField]
        public DateTime DateLastUsed { get; set; }
        /// <summary>
        /// Id satisfies IIdentifiableEntity&lt;int&gt;, but Alias binds it to the
        /// PersonGroupingItemId column, which is the primary key used for lookups.
        /// </summary>
        [Alias("PersonGroupingItemId")]
        [Required]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        [NotUpdatableField]
        public string ColCaption { get; set; }
        [Required]
        public string GroupType { get; set; }
        [Required]
        public string DBFieldName { get; set; }
    }
}
