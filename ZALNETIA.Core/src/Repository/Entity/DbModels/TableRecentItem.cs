/*
 * Maps rows of dbo.RecentItems for ServiceStack OrmLite, pairing a required ItemType and FKID with
 * UserId and ProjId. It has only a computed DateCreated and no DateUpdated or UpdateUserId column.
 */
using ServiceStack.DataAnnotations;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
	[Alias("RecentItems")]
    public class TableRecentItem : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("RecentItemId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        
        [Required]
        public string ItemType { get; set; }
        
        [Required]
        public int FKID { get; set; }
        
        [Required]
        public string ItemDescription { get; set; }
        
        [Required]
        public int UserId { get; set; }
        
        /// <summary>
        /// ProjId is a non-nullable int, so a row built without setting it is written with 0.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }
        
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        
        /// <summary>
        /// SubType is the only optional column, so it stays NULL when it is not given.
        /// </summary>
        public string SubType { get; set; }

    }

}
