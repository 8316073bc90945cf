/*
 * Maps dbo.EmailStyleTemplates, a named style template for a department that points at a
 * TemplateURL, keyed by a database-generated EmailStyleTemplateId. It carries the same audit
 * fields as the department table.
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
    [Alias("EmailStyleTemplates")]
    public partial class TableEmailStyleTemplate : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("EmailStyleTemplateId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public int DeptId { get; set; }
        [Required]
        public string TemplateName { get; set; }
        [Required]
        public string TemplateURL { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// Only DateCreated is computed. The saving code must set DateUpdated and UpdateUserId, and
        /// if left unset they stay at DateTime.MinValue and 0.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
    }
}
