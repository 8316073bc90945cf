/*
 * Maps one row of the dbo.View_APISessions view through OrmLite, keyed by a Guid Id so that
 * IHasId-based lookups by id work; Email is the one property besides Id marked NotUpdatableField.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Repository.Entity.Attributes;
    using ZALNETIA.Core.Repository.Entity.Interfaces;
    using ServiceStack.DataAnnotations;
    using ServiceStack.DesignPatterns.Model;
    using ServiceStack.OrmLite;
    
    [Schema("dbo")]
    [Alias("View_APISessions")]
    public class ViewAPISession : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
    {
        [Alias("Id")]
        [Required]
        [PrimaryKey]
        [NotUpdatableField]
        public Guid Id { get; set; }

        [Required]
        public string SessionId { get; set; }

        [Required]
        public int UserId { get; set; }

        [Required]
        public int DeptId { get; set; }

        [Required]
        public DateTimeOffset ValidThru { get; set; }

        [NotUpdatableField]
        public string Email { get; set; }
    }
}
