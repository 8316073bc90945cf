/*
 * Maps one row of dbo.FunctionalSpecsDeleted for OrmLite, with the same property list as
 * TableFunctionalSpec and Id bound to the same FunctSpecId column name. It differs in four places:
 * the key is not AutoIncrement and is Required, DateUpdated is not Compute, and IsActive is not
 * Required.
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
    [Alias("FunctionalSpecsDeleted")]
    public class TableFunctionalSpecsDeleted : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Without AutoIncrement, OrmLite includes Id in the INSERT, so the caller must supply the
        /// key; for example, a row built from a TableFunctionalSpec with Id 42 keeps 42 here, and
        /// inserting a second row with 42 fails on the primary key.
        /// </summary>
        [PrimaryKey]
        [Alias("FunctSpecId")]
        [NotUpdatableField]
        [Required]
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
        /// DateUpdated lacks Compute here, so OrmLite writes whatever value the object carries,
        /// whereas TableFunctionalSpec never writes its own.
        /// </summary>
        [DoNotCopyToRecordset]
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

        public Byte? PctComplete { get; set; }

        public Decimal? EstHrsRemaining { get; set; }

        [DoNotCopyToRecordset]
        public Int32? OpenedBy { get; set; }

        [DoNotCopyToRecordset]
        public DateTime? DateOpened { get; set; }

        public Int32? FormatVersion { get; set; }

        public String IntegrationKeys { get; set; }

        /// <summary>
        /// IsActive is optional in this table although it is Required in TableFunctionalSpec, so
        /// rows may hold null here.
        /// </summary>
        public String IsActive { get; set; }

    }
}
