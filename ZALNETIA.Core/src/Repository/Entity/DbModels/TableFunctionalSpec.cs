/*
 * Maps one row of dbo.FunctionalSpecs for OrmLite, with Id bound to the FunctSpecId column.
 * Besides the Required Title, StatusCode, IsActive, ProjId, UpdateUserId and both timestamps, it
 * holds optional planning data (estimated and actual dates and hours, percent complete) and ten
 * free-form Custom text columns. TableFunctionalSpecsDeleted declares the same properties, so the
 * two property lists stay alike only if they are edited together.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("FunctionalSpecs")]
    public class TableFunctionalSpec : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The database assigns FunctSpecId on insert; OrmLite drops AutoIncrement columns from the
        /// INSERT list.
        /// </summary>
        [AutoIncrement]
        [PrimaryKey]
        [Alias("FunctSpecId")]
        [NotUpdatableField]
        public int Id { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public Int32 ProjId { get; set; }

        [Required]
        public String Title { get; set; }

        [Required]
        public String StatusCode { get; set; }

        public String Keywords { get; set; }

        public String Grouping { get; set; }

        public String SubGrouping { get; set; }

        public String Description { get; set; }

        public String BusinessRule { get; set; }

        public Decimal? EstHrs { get; set; }

        public Decimal? ActHrs { get; set; }

        public DateTime? EstFinish { get; set; }

        public DateTime? ActFinish { get; set; }

        public String Comments { get; set; }

        public String Custom1 { get; set; }

        public String Custom2 { get; set; }

        public String Custom3 { get; set; }

        public String Custom4 { get; set; }

        public String Custom5 { get; set; }

        public String Custom6 { get; set; }

        public String Custom7 { get; set; }

        public String Custom8 { get; set; }

        public String Custom9 { get; set; }

        public String Custom10 { get; set; }

        [DoNotCopyToRecordset]
        [Compute]
        [Required]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Unlike most models here, DateUpdated is also Compute, so OrmLite skips it on INSERT and
        /// UPDATE and a value set in code is never saved through this model.
        /// </summary>
        [DoNotCopyToRecordset]
        [Compute]
        [Required]
        public DateTime DateUpdated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public Int32 UpdateUserId { get; set; }

        public Int32? OriginalId { get; set; }

        [DoNotCopyToRecordset]
        public Int32? ImportId { get; set; }

        public Int32? OwnerUserId { get; set; }

        public Int32? AssigneeUserId { get; set; }

        public Int32? FolderId { get; set; }

        public DateTime? EstStart { get; set; }

        public DateTime? ActStart { get; set; }

        /// <summary>
        /// Byte holds 0 to 255, so a percentage such as 100 fits, and null means no value is
        /// stored.
        /// </summary>
        public Byte? PctComplete { get; set; }

        public Decimal? EstHrsRemaining { get; set; }

        [DoNotCopyToRecordset]
        public Int32? OpenedBy { get; set; }

        [DoNotCopyToRecordset]
        public DateTime? DateOpened { get; set; }

        public Int32? FormatVersion { get; set; }

        public String IntegrationKeys { get; set; }

        [Required]
        public String IsActive { get; set; }
    }
}
