/*
 * Maps rows of the dbo.View_SCMChangeLists view to objects through OrmLite, surfacing the
 * ChangeListId column as Id for the IHasId and IIdentifiableEntity contracts. Description is the
 * only property with neither NotUpdatableField nor DoNotCopyToRecordset, and the project, user and
 * date columns are all nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo"), Alias("View_SCMChangeLists")]
    public class ViewSCMChangeList : IHasId<Int32>, ZALNETIA.Common.Contracts.IIdentifiableEntity<Int32>, ZALNETIA.Core.Repository.Entity.Interfaces.IDbEntity
    {
        /// <summary>
        /// AutoIncrement tells OrmLite the database assigns this key on insert, so the Id held by a
        /// new object is left out of the INSERT.
        /// </summary>
        [Alias("ChangeListId"), PrimaryKey, AutoIncrement]
        [Attributes.NotUpdatableField]
        public Int32 Id { get; set; }

        public String Description { get; set; }

        [Attributes.DoNotCopyToRecordset]
        public Int32? ProjId { get; set; }

        [Attributes.DoNotCopyToRecordset]
        public Int32? UpdateUserId { get; set; }

        /// <summary>
        /// Compute marks DateCreated as computed by the database, so OrmLite leaves it out of
        /// inserts and updates and only reads it.
        /// </summary>
        [Compute]
        [Attributes.DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }

        [Attributes.DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }
    }
}
