/*
 * Maps dbo.DeptStorages, where each row pairs a DeptId with a StorageId under a database-generated
 * key. It is the only table in this group marked Cacheable, under the name DeptStorages.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo")]
    [Alias("DeptStorages")]
    [Cacheable("DeptStorages")]
    public partial class TableDeptStorage : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        /// <summary>
        /// The column keeps the name Id, so this alias only restates the property name.
        /// </summary>
        [Alias("Id")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public int DeptId { get; set; }
        [Required]
        public int StorageId { get; set; }
    }
}
