/*
 * Maps one row of dbo.Forums for OrmLite, with Id bound to ForumId; the forum's settings,
 * including its four email fields and its IsPublic and IsActive flags, are all Required strings.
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
    [Alias("Forums")]
    public class TableForum : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id is generated by the database on insert, since OrmLite leaves AutoIncrement columns
        /// out of the INSERT column list.
        /// </summary>
        [AutoIncrement]
        [PrimaryKey]
        [Alias("ForumId")]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        public String AppCode { get; set; }

        [Required]
        public Int32 DeptId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public Int32 ProjId { get; set; }

        [Required]
        public String ForumName { get; set; }

        public String CategoryCode { get; set; }

        public String Description { get; set; }

        [Required]
        public String EmailSubscribe { get; set; }

        [Required]
        public String EmailUnsubscribe { get; set; }

        [Required]
        public String EmailPosting { get; set; }

        [Required]
        public String EmailModerator { get; set; }

        [Required]
        public String IsPublic { get; set; }

        [Required]
        public String IsActive { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public Int32 UpdateUserId { get; set; }

        /// <summary>
        /// OrmLite treats Compute fields as read-only, excluding them from INSERT and UPDATE, so
        /// DateCreated is filled only when a row is read back; DateUpdated has no Compute and is
        /// written.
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
