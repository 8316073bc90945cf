/*
 * Maps dbo.SCMChangeLists for OrmLite: one change list with a description, its project and audit
 * columns, keyed by a database-generated id.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("SCMChangeLists")]
    public partial class TableSCMChangeList : IDbEntity, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id maps to the ChangeListId column. With AutoIncrement, OrmLite leaves it out of inserts
        /// and the database assigns it.
        /// </summary>
        [Alias("ChangeListId")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        public string Description { get; set; }
        [DoNotCopyToRecordset]
        public int? ProjId { get; set; }
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
        /// <summary>
        /// Compute makes OrmLite read DateCreated but leave it out of inserts and updates, so the
        /// database supplies it.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }
        [DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }
    }
}
