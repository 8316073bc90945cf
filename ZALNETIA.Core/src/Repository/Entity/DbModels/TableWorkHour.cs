/*
 * Maps the WorkHours table in the dbo schema for ServiceStack OrmLite, and ViewWorkHour repeats
 * these columns with extra ones added; the RequiredAttribute alias picks the
 * System.ComponentModel.DataAnnotations attribute.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using RequiredAttribute = System.ComponentModel.DataAnnotations.RequiredAttribute;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("WorkHours")]
    public class TableWorkHour : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id maps to the WorkHoursId column, and [AutoIncrement] lets the database assign it on
        /// insert, so a new row's Id need not be set.
        /// </summary>
        [Alias("WorkHoursId")]
        [NotUpdatableField]
        [AutoIncrement]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public int FKId { get; set; }

        [Required]
        public string EntityCode { get; set; }

        [Required]
        public decimal HrsWorked { get; set; }

        [Required]
        public System.DateTime DateWorked { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateUpdated { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }

        public string Description { get; set; }

        [Required]
        public int UserId { get; set; }
    }
}
