/*
 * Maps dbo.EmailClicks, one row per click recorded against an email template and a contact, keyed
 * by a database-generated EmailClickId.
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
    [Alias("EmailClicks")]
    public partial class TableEmailClick : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("EmailClickId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public int EmailTemplateId { get; set; }
        [Required]
        public int ContactId { get; set; }
        public string URLName { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// DateCreated is a computed column that the database fills in and OrmLite skips on insert
        /// and update, so setting it in code has no effect on the stored row.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
    }
}
