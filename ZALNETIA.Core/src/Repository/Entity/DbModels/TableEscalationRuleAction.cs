/*
 * Maps dbo.EscalationRuleActions, keyed by a database-generated ActionId. Each row carries the
 * RuleId of an escalation rule and names a FieldName with a Value for it.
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
    [Alias("EscalationRuleActions")]
    public partial class TableEscalationRuleAction : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("ActionId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public int RuleId { get; set; }
        [Required]
        public string FieldName { get; set; }
        /// <summary>
        /// Value is nullable while FieldName is required, so an action can name a field without
        /// giving it a value.
        /// </summary>
        public string Value { get; set; }
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
        [DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }
    }
}
