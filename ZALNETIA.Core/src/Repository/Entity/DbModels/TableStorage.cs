/*
 * Maps dbo.Storages for OrmLite: a named storage entry with a type, optional description and
 * required Settings text. The class also carries the program's Cacheable attribute with the name
 * Storages.
 */
using ZALNETIA.Common.Attributes;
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
    [Alias("Storages")]
    [Cacheable("Storages")]
    public partial class TableStorage : IDbEntity, IIdentifiableEntity<int>
    {
        [Alias("Id")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public string Type { get; set; }
        [Required]
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Settings is one required string whose layout this class does not define.
        /// </summary>
        [Required]
        public string Settings { get; set; }
    }
}
