/*
 * Maps rows of dbo.View_SCMLinkedData, which join change-list and change-list-file columns with
 * FKId, EntityCode and LinkedEntityCode. The class implements only IDbEntity and has no Id or
 * PrimaryKey, so unlike the other views here it does not satisfy IHasId<Int32>. Every property
 * carries NotUpdatableField.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo"), Alias("View_SCMLinkedData")]
    public class ViewSCMLinkedDatum : ZALNETIA.Core.Repository.Entity.Interfaces.IDbEntity
    {
        [Attributes.NotUpdatableField]
        [Attributes.DoNotCopyToRecordset]
        public Int32? ProjId { get; set; }

        /// <summary>
        /// ChangeListId and ChangeListFileId are non-nullable and Required here, whereas
        /// ChangeListId on ViewSCMChangeListFile is Int32?.
        /// </summary>
        [Attributes.NotUpdatableField]
        [Required]
        public Int32 ChangeListId { get; set; }

        [Attributes.NotUpdatableField]
        [Required]
        public Int32 ChangeListFileId { get; set; }

        [Attributes.NotUpdatableField]
        public String Description { get; set; }

        [Attributes.NotUpdatableField]
        public String Comment { get; set; }

        [Attributes.NotUpdatableField]
        public String Revision { get; set; }

        [Attributes.NotUpdatableField]
        public String Author { get; set; }

        [Attributes.NotUpdatableField]
        public String FilePath { get; set; }

        [Attributes.NotUpdatableField]
        public String FileName { get; set; }

        [Attributes.NotUpdatableField]
        [Attributes.DoNotCopyToRecordset]
        public Int32? UpdateUserId { get; set; }

        /// <summary>
        /// Compute makes OrmLite treat DateCreated as database-computed and leave it out of inserts
        /// and updates.
        /// </summary>
        [Compute]
        [Attributes.NotUpdatableField]
        [Attributes.DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }

        [Attributes.NotUpdatableField]
        [Attributes.DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }

        /// <summary>
        /// FKId, EntityCode and LinkedEntityCode are all Required here, while ViewScheduledEvent
        /// declares FKId as nullable and gives EntityCode no attributes.
        /// </summary>
        [Attributes.NotUpdatableField]
        [Required]
        public Int32 FKId { get; set; }

        [Attributes.NotUpdatableField]
        [Required]
        public String EntityCode { get; set; }

        [Attributes.NotUpdatableField]
        [Required]
        public String LinkedEntityCode { get; set; }
    }
}
