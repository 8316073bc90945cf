/*
 * Maps one row of the dbo.APISessions table for ServiceStack OrmLite: a SessionId string tied to a
 * user, a department and an expiry moment.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("APISessions")]
    public class TableAPISession : IDbEntity, IIdentifiableEntity<Guid>
    {
        
      
        /// <summary>
        /// The Guid key has neither AutoIncrement nor Compute, so OrmLite inserts whatever value
        /// the property holds; it must be assigned before the row is saved.
        /// </summary>
        [Required]
        [PrimaryKey]
        [Alias("Id")]
        [NotUpdatableField]
        public Guid Id { get; set; }
        
        [Required]
        public string SessionId { get; set; }
        
        [Required]
        public int UserId { get; set; }
        
        [Required]
        public int DeptId { get; set; }
        
        /// <summary>
        /// Unlike the DateTime columns of the other tables, this is a DateTimeOffset, so the offset
        /// is kept with the expiry value.
        /// </summary>
        [Required]
        public DateTimeOffset ValidThru { get; set; }
    }
}
