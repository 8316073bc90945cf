/*
 * Maps dbo.EmailLists, a saved list of recipients owned by a user and filed in a folder, keyed by
 * a database-generated EmailListId.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo")]
    [Alias("EmailLists")]
    public partial class TableEmailList : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("EmailListId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public string NAME { get; set; }
        [Required]
        public int UserId { get; set; }
        [Required]
        public int FolderId { get; set; }
        /// <summary>
        /// Recips keeps all of the recipients in one required string column rather than in child
        /// rows.
        /// </summary>
        [Required]
        public string Recips { get; set; }
        /// <summary>
        /// The code that saves the row must write DateLastUsed itself, while the database supplies
        /// DateCreated below.
        /// </summary>
        [Required]
        public DateTime DateLastUsed { get; set; }
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
    }
}
