/*
 * Maps rows of dbo.View_SCMChangeListFiles through OrmLite, surfacing ChangeListFileId as Id.
 * ChangeListId carries the column name that ViewSCMChangeList aliases to its own Id. ProjId here
 * is a Required, non-nullable Int32, unlike the nullable ProjId on the change-list view.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo"), Alias("View_SCMChangeListFiles")]
    public class ViewSCMChangeListFile : IHasId<Int32>, ZALNETIA.Common.Contracts.IIdentifiableEntity<Int32>, ZALNETIA.Core.Repository.Entity.Interfaces.IDbEntity
    {
        /// <summary>
        /// This key has no AutoIncrement, unlike the change-list key, so OrmLite sends whatever Id
        /// the caller has set when inserting.
        /// </summary>
        [Alias("ChangeListFileId"), PrimaryKey]
        [Attributes.NotUpdatableField]
        [Required]
        public Int32 Id { get; set; }

        public Int32? ChangeListId { get; set; }

        public String Comment { get; set; }

        public String Revision { get; set; }

        public String Author { get; set; }

        public String FilePath { get; set; }

        [Attributes.DoNotCopyToRecordset]
        public Int32? UpdateUserId { get; set; }

        /// <summary>
        /// As a Compute column, DateCreated is skipped by OrmLite on insert and update.
        /// </summary>
        [Compute]
        [Attributes.DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }

        [Attributes.DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }

        [Attributes.NotUpdatableField]
        [Attributes.DoNotCopyToRecordset]
        [Required]
        public Int32 ProjId { get; set; }

        /// <summary>
        /// FileName is flagged NotUpdatableField, while FilePath just above it is not.
        /// </summary>
        [Attributes.NotUpdatableField]
        public String FileName { get; set; }
    }
}
