/*
 * Maps dbo.SupportManagerProperties for OrmLite: named property values belonging to a manager,
 * with an optional index, audit columns and a database-generated PropertyId.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("SupportManagerProperties")]
    public partial class TableSupportManagerProperty : IDbEntity, IIdentifiableEntity<int>
    {
        [Alias("PropertyId")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        /// <summary>
        /// ManagerId is required, but no foreign-key attribute ties it to a table here.
        /// </summary>
        [Required]
        public int ManagerId { get; set; }
        [Required]
        public string PropertyName { get; set; }
        public string PropertyValue { get; set; }
        /// <summary>
        /// IndexOfProperty is nullable, so a property may have no index; PropertyValue may also be
        /// null.
        /// </summary>
        public int? IndexOfProperty { get; set; }
        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
    }
}
