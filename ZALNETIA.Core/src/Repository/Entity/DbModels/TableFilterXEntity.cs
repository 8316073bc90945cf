/*
 * Maps one row of dbo.FilterXEntities for OrmLite, with Id bound to the FilterXEntityId column;
 * unlike the Filters and FilterItems models it carries no Cacheable marker.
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
    [Alias("FilterXEntities")]
    public class TableFilterXEntity : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The database generates the key, since OrmLite omits AutoIncrement columns from INSERT
        /// statements.
        /// </summary>
        [AutoIncrement]
        [PrimaryKey]
        [Alias("FilterXEntityId")]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        public String AppCode { get; set; }

        [Required]
        public String BaseFormName { get; set; }

        [Required]
        public String BaseLinkFieldName { get; set; }

        [Required]
        public String XEntityFormName { get; set; }

        [Required]
        public String XEntityTableName { get; set; }

        [Required]
        public String XEntityLinkField { get; set; }

        /// <summary>
        /// These three strings are the only optional columns in this model; the six above are all
        /// Required.
        /// </summary>
        public String XEntityWhereClause { get; set; }

        public String XEntityGridsPrefix { get; set; }

        public String XEntityGridsFilterSQL { get; set; }
    }
}
