/*
 * Maps dbo.View_TraceabilityLinks for ServiceStack OrmLite. Each row pairs an entity code and id
 * with a linked entity code and id. Unlike the other view models here it declares a key, the
 * LinkId column, which is exposed as Id for IHasId<int> and IIdentifiableEntity<int>.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_TraceabilityLinks")]
    public class ViewTraceabilityLink: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Alias maps the view's LinkId column onto Id, the name IHasId&lt;int&gt; requires.
        /// AutoIncrement stops OrmLite from sending a value for it on insert.
        /// </summary>
        [Alias("LinkId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// ProjId, LinkType, DateUpdated and UpdateUserId are the only properties in this class
        /// without NotUpdatableField.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }
        [NotUpdatableField]
        [Required]
        public string EntityCode { get; set; }
        [NotUpdatableField]
        [Required]
        public int FKId { get; set; }
        [NotUpdatableField]
        [Required]
        public string LinkedEntityCode { get; set; }
        [NotUpdatableField]
        [Required]
        public int LinkedFKId { get; set; }
        public string LinkType { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
    }

}
