/*
 * Maps one row of dbo.ForumMembers for OrmLite, pairing a ForumId with a UserId under its own key
 * column ForumMemberId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("ForumMembers")]
    public class TableForumMember : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [AutoIncrement]
        [PrimaryKey]
        [Alias("ForumMemberId")]
        [NotUpdatableField]
        public int Id { get; set; }

        /// <summary>
        /// ForumId matches the column name that TableForum.Id is aliased to; it is a plain integer
        /// with no ForeignKey attribute.
        /// </summary>
        [Required]
        public Int32 ForumId { get; set; }

        [Required]
        public Int32 UserId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public Int32 UpdateUserId { get; set; }

        /// <summary>
        /// As in the other models, Compute keeps DateCreated out of INSERT and UPDATE, so it is
        /// filled only from the database.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        [Compute]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
    }
}
