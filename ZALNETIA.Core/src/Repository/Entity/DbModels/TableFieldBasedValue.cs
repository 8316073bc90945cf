/*
 * Maps dbo.FieldBasedValues, keyed by a database-generated FieldBasedValueId. Each row links a
 * column of one record, named by LinkedFormName, LinkedColName and LinkedId, to a column of
 * another, named by SourceFormName, SourceColName and SourceId.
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
    [Alias("FieldBasedValues")]
    public partial class TableFieldBasedValue : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("FieldBasedValueId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public string LinkedFormName { get; set; }
        [Required]
        public string LinkedColName { get; set; }
        [Required]
        public int LinkedId { get; set; }
        [Required]
        public string SourceFormName { get; set; }
        [Required]
        public string SourceColName { get; set; }
        [Required]
        public int SourceId { get; set; }
        /// <summary>
        /// DateUpdated is the only date here and is not computed, so the saving code must set it.
        /// If left unset, it stays at DateTime.MinValue.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
    }
}
