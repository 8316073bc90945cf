/*
 * Maps dbo.SCMChangeListFiles for OrmLite: one file entry with path, revision, author and comment,
 * tied to a change list through ChangeListId.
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
    [Alias("SCMChangeListFiles")]
    public partial class TableSCMChangeListFile : IDbEntity, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id maps to ChangeListFileId and is assigned by the database on insert, since OrmLite
        /// skips AutoIncrement columns.
        /// </summary>
        [Alias("ChangeListFileId")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        /// <summary>
        /// ChangeListId is nullable, so a file row can exist without a change list. Its name
        /// matches the ChangeListId column of SCMChangeLists, but no foreign-key attribute links
        /// them.
        /// </summary>
        public int? ChangeListId { get; set; }
        public string Comment { get; set; }
        public string Revision { get; set; }
        public string Author { get; set; }
        public string FilePath { get; set; }
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
        /// <summary>
        /// DateCreated comes from the database (Compute). UpdateUserId and DateUpdated are plain
        /// nullable columns.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }
        [DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }
    }
}
