/*
 * Maps dbo.EscalationRules, rules kept per project and entity code, keyed by a database-generated
 * RuleId. A rule has a title, an active flag held as text, an ApplyOrder, a Status and a Duration
 * counted in DurationUnits, plus optional filter, template and notification fields. Rows in
 * dbo.EscalationRuleActions carry a matching RuleId.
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
    [Alias("EscalationRules")]
    public partial class TableEscalationRule : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("RuleId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }
        [Required]
        public string EntityCode { get; set; }
        [Required]
        public string Title { get; set; }
        [Required]
        public string IsActive { get; set; }
        [Required]
        public int ApplyOrder { get; set; }
        [Required]
        public string Status { get; set; }
        /// <summary>
        /// Duration is a bare number whose meaning comes from DurationUnits, so the two must change
        /// together.
        /// </summary>
        [Required]
        public int Duration { get; set; }
        [Required]
        public string DurationUnits { get; set; }
        public int? FilterId { get; set; }
        public int? TemplateId { get; set; }
        public string EmailSubject { get; set; }
        public string FromName { get; set; }
        public string NotifyEmails { get; set; }
        public string Description { get; set; }
        public int? CreateUserId { get; set; }
        /// <summary>
        /// Unlike most tables in this group, every audit field here is nullable, so a rule may be
        /// stored with no creator or update stamp.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
        [DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }
    }
}
