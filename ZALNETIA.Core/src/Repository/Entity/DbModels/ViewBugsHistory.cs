/*
 * Maps rows of the dbo.View_BugsHistory view onto an OrmLite model keyed by a Guid Id, each row
 * carrying a column name with its old and new values, an Operation string and a ProjId. Only Id,
 * Operation and ProjId carry NotUpdatableField.
 */
using ZALNETIA.Core;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_BugsHistory")]
    public class ViewBugsHistory : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid> 
    {
        [Alias("Id")]
        [PrimaryKey]
        [NotUpdatableField]
        [Required]
        public Guid Id {get;set;} 
        [Required]
        public Guid ActionId {get;set;} 
        /// <summary>
        /// FKId is a Required int, while Id and ActionId are Guids.
        /// </summary>
        [Required]
        public int FKId {get;set;} 
        public string ColName  {get;set;} 
        public string OldValue  {get;set;} 
        public string NewValue  {get;set;} 
        [DoNotCopyToRecordset]
        public int? UpdateUserId {get;set;} 
        /// <summary>
        /// Compute marks DateCreated as database-calculated, so OrmLite reads it but omits it from
        /// inserts and updates.
        /// </summary>
        [DoNotCopyToRecordset]
        [Compute]
        [Required]
        public DateTime DateCreated {get;set;} 
        [NotUpdatableField]
        [Required]
        public string Operation  {get;set;} 
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId {get;set;} 
    }
}
