/*
 * Maps dbo.EmailTemplates, a reusable subject and body for a form within a department, keyed by a
 * database-generated EmailTemplateId. IsPublic is held as text, not a bool. The click and URL
 * tables store an EmailTemplateId that matches this key.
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
    [Alias("EmailTemplates")]
    public partial class TableEmailTemplate : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("EmailTemplateId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public string TemplateName { get; set; }
        [Required]
        public string IsPublic { get; set; }
        [Required]
        public string FormName { get; set; }
        [Required]
        public string EmailSubject { get; set; }
        [Required]
        public string EmailBody { get; set; }
        [Required]
        public int DeptId { get; set; }
        /// <summary>
        /// The database computes DateCreated, whereas DateUpdated and UpdateUserId are plain
        /// required columns that the saving code must fill in.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
    }
}
