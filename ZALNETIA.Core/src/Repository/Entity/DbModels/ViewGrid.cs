/*
 * Maps each row of the dbo.View_Grids view through ServiceStack OrmLite into an object keyed by
 * GridId, exposed as Id. Each row pairs a FormName and GridName with one column's settings:
 * number, name, caption, width, data type, visibility flags, value limits and drop-down SQL. Apart
 * from Id, only UserName is marked NotUpdatableField.
 */
#region

using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

#endregion

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_Grids")]
    public class ViewGrid : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The Alias binds Id to the GridId column for OrmLite key lookups and IHasId&lt;int&gt;
        /// callers.
        /// </summary>
        [Required]
        [PrimaryKey]
        [Alias("GridId")]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        public int UserId { get; set; }

        [Required]
        public string FormName { get; set; }

        [Required]
        public string GridName { get; set; }

        public string QuickEditSection { get; set; }

        /// <summary>
        /// ColNbr and ColNbrQuickEdit are short, so their values are limited to -32768 through
        /// 32767, whereas ColWidth and RowHeight are int.
        /// </summary>
        [Required]
        public short ColNbr { get; set; }

        [Required]
        public short ColNbrQuickEdit { get; set; }

        [Required]
        public string ColName { get; set; }

        public string ColCaption { get; set; }

        [Required]
        public int ColWidth { get; set; }

        [Required]
        public int ColDataType { get; set; }

        /// <summary>
        /// IsColLocked, IsColVisible, IsColVisibleQuickEdit and IsRequired are required strings,
        /// and the later optional flags such as IsFieldBasedChoiceList and AllowGrouping are
        /// strings too, so each holds text rather than a bool.
        /// </summary>
        [Required]
        public string IsColLocked { get; set; }

        [Required]
        public string IsColVisible { get; set; }

        [Required]
        public string IsColVisibleQuickEdit { get; set; }

        [Required]
        public string IsRequired { get; set; }

        public string DropDownSQL { get; set; }

        [Required]
        public int RowHeight { get; set; }

        /// <summary>
        /// [Compute] leaves DateCreated out of OrmLite inserts and updates, so the database
        /// supplies it.
        /// </summary>
        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }

        public string DefaultValue { get; set; }

        public string Formula { get; set; }

        public string ListTypeCode { get; set; }

        [DoNotCopyToRecordset]
        public int? ProjId { get; set; }

        /// <summary>
        /// MinValue and MaxValue are decimal?, and either can be null on its own.
        /// </summary>
        public decimal? MinValue { get; set; }

        public decimal? MaxValue { get; set; }

        public string IsFieldBasedChoiceList { get; set; }

        /// <summary>
        /// BasedOnGridId is a nullable int, so a row may have no value for it.
        /// </summary>
        public int? BasedOnGridId { get; set; }

        public string IsDetailedLinkVisible { get; set; }

        public string DBConnection { get; set; }

        public string ColDescription { get; set; }

        public string AllowGrouping { get; set; }

        public int? DisplayWidthPx { get; set; }

        public string IsInternalUseOnly { get; set; }

        public int? RptColWidth { get; set; }

        public int? RptColDataType { get; set; }

        public string SubFormName { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }
    }
}
