/*
 * Maps one row of dbo.FilterItems for OrmLite, with Id bound to FilterItemId, and carries the same
 * Cacheable marker pattern as the filters model, keyed "FilterItems".
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Attributes;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("FilterItems")]
    [CacheableAttribute("FilterItems")]
    public class TableFilterItem : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [AutoIncrement]
        [PrimaryKey]
        [Alias("FilterItemId")]
        [NotUpdatableField]
        public int Id { get; set; }

        /// <summary>
        /// Plain integer column whose name matches the FilterId column that TableFilter.Id is
        /// aliased to; no ForeignKey attribute is declared on it.
        /// </summary>
        [Required]
        public Int32 FilterId { get; set; }

        [Required]
        public Int32 Seq { get; set; }

        [Required]
        public String Caption { get; set; }

        [Required]
        public String FieldName { get; set; }

        [Required]
        public String Condition { get; set; }

        [Required]
        public String Value { get; set; }

        /// <summary>
        /// AndOr, ParenthesisBegin and ParenthesisEnd are optional strings with no Required
        /// attribute, unlike the Caption through Value columns above, so rows may hold null in
        /// them.
        /// </summary>
        public String AndOr { get; set; }

        public String ParenthesisBegin { get; set; }

        public String ParenthesisEnd { get; set; }

        public String AltXEntitySQL { get; set; }

        public String AltXEntitySQLCondition { get; set; }

        public Int32? FormatVersion { get; set; }
    }
}
