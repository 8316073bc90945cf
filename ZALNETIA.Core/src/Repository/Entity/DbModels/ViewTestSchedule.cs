/*
 * Maps each row of the dbo.View_TestSchedules view to one object through ServiceStack OrmLite,
 * which matches every public property to a column of the same name unless an Alias says otherwise.
 * The class holds a schedule's own columns, ten user-definable text fields, ownership and release
 * links, and then display values such as names, counts and eighty more custom strings. Attributes
 * on each property steer how OrmLite and this project's own entity attributes treat it. Of
 * OrmLite's own markers, Ignore drops CustomValues from the mapping and Compute marks DateCreated
 * as computed. Implementing IHasId<int> lets ServiceStack code find the key through the Id
 * property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// Schema and Alias together make OrmLite address dbo.View_TestSchedules rather than a table
    /// named after the class, so renaming the class leaves the SQL target unchanged, while renaming
    /// the view requires changing this alias.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_TestSchedules")]
    public class ViewTestSchedule : IDbEntity, IHasId<int>, IIdentifiableEntity<int>, ICustomSpecificEntity
    {
        #region ISchedule properties

        /// <summary>
        /// The explicit Alias pins the column name to Id even if the property is renamed.
        /// PrimaryKey tells OrmLite to use it in the WHERE clause of single-row reads, updates and
        /// deletes. It also carries NotUpdatableField, the same marker used on the owner,
        /// opened-date and display properties below.
        /// </summary>
        [Alias("Id"), PrimaryKey]
        [Required]
        [NotUpdatableField]
        public int Id { get; set; }

        /// <summary>
        /// Nullable so that a row with no host reads back as null rather than a number; callers
        /// must check HasValue before using it.
        /// </summary>
        public int? HostId { get; set; }

        [Required]
        public string Agents { get; set; }

        [Required]
        public string DaysRun { get; set; }

        /// <summary>
        /// DateBegin and DateEnd are both nullable, so a missing start or end reads as null. Code
        /// comparing dates against them must handle null explicitly, because lifted comparisons
        /// such as &lt; or &gt; return false whenever one side is null.
        /// </summary>
        public DateTime? DateBegin { get; set; }

        public DateTime? DateEnd { get; set; }

        [Required]
        public string TimeRun { get; set; }

        /// <summary>
        /// Held as text rather than bool, so any test of this flag must compare against the exact
        /// stored text form instead of a boolean.
        /// </summary>
        [Required]
        public string IsActive { get; set; }

        /// <summary>
        /// Unlike CreateUserId just below, ProjId carries DoNotCopyToRecordset. UpdateUserId,
        /// DateUpdated, DateCreated and DateOpened carry it as well.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        [Required]
        public int CreateUserId { get; set; }


        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// Compute makes OrmLite treat DateCreated as a database-calculated column. It is left out
        /// of generated INSERT and UPDATE statements and is only populated when rows are read back.
        /// </summary>
        [DoNotCopyToRecordset]
        [Compute]
        [Required]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Nullable, so rows with no value in this column read back as null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? LastScheduleDate { get; set; }

        #endregion

        #region IUserDefinableFields properties

        /// <summary>
        /// Custom1 to Custom10 carry no attributes, unlike Custom11 to Custom90 further down, so
        /// they get the same handling as the plain schedule columns above.
        /// </summary>
        public string Custom1 { get; set; }

        public string Custom2 { get; set; }

        public string Custom3 { get; set; }

        public string Custom4 { get; set; }

        public string Custom5 { get; set; }

        public string Custom6 { get; set; }

        public string Custom7 { get; set; }

        public string Custom8 { get; set; }

        public string Custom9 { get; set; }

        public string Custom10 { get; set; }

        #endregion

        public string Title { get; set; }

        public int? ReleaseId { get; set; }

        public int? TestConfigId { get; set; }

        /// <summary>
        /// Non-nullable and marked NotUpdatableField, as is DateOpened below. An instance built in
        /// code without setting it holds 0.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int OwnerUserId { get; set; }

        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateOpened { get; set; }

        #region The following fields are NOT instance fields and will not be submitted to db

        [NotUpdatableField]
        public string OwnerName { get; set; }

        [NotUpdatableField]
        public string OpenedByName { get; set; }

        [NotUpdatableField]
        public string HostName { get; set; }

        [NotUpdatableField]
        public string ReleaseName { get; set; }

        [NotUpdatableField]
        public string ConfigurationName { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }

        /// <summary>
        /// NbrFiles, NbrNotes, NbrLinkedTestSets and NbrLinkedTests are non-nullable ints, so a
        /// freshly constructed instance reports 0 for each until it is loaded from the view.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int NbrFiles { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrNotes { get; set; }

        /// <summary>
        /// Custom11 through Custom90 are a run of eighty strings, each marked NotUpdatableField,
        /// that continues the numbering of Custom1 to Custom10. Because OrmLite matches columns by
        /// property name, any added field must follow the same CustomN pattern to pick up a view
        /// column.
        /// </summary>
        [NotUpdatableField]
        public string Custom11 { get; set; }

        [NotUpdatableField]
        public string Custom12 { get; set; }

        [NotUpdatableField]
        public string Custom13 { get; set; }

        [NotUpdatableField]
        public string Custom14 { get; set; }

        [NotUpdatableField]
        public string Custom15 { get; set; }

        [NotUpdatableField]
        public string Custom16 { get; set; }

        [NotUpdatableField]
        public string Custom17 { get; set; }

        [NotUpdatableField]
        public string Custom18 { get; set; }

        [NotUpdatableField]
        public string Custom19 { get; set; }

        [NotUpdatableField]
        public string Custom20 { get; set; }

        [NotUpdatableField]
        public string Custom21 { get; set; }

        [NotUpdatableField]
        public string Custom22 { get; set; }

        [NotUpdatableField]
        public string Custom23 { get; set; }

        [NotUpdatableField]
        public string Custom24 { get; set; }

        [NotUpdatableField]
        public string Custom25 { get; set; }

        [NotUpdatableField]
        public string Custom26 { get; set; }

        [NotUpdatableField]
        public string Custom27 { get; set; }

        [NotUpdatableField]
        public string Custom28 { get; set; }

        [NotUpdatableField]
        public string Custom29 { get; set; }

        [NotUpdatableField]
        public string Custom30 { get; set; }

        [NotUpdatableField]
        public string Custom31 { get; set; }

        [NotUpdatableField]
        public string Custom32 { get; set; }

        [NotUpdatableField]
        public string Custom33 { get; set; }

        [NotUpdatableField]
        public string Custom34 { get; set; }

        [NotUpdatableField]
        public string Custom35 { get; set; }

        [NotUpdatableField]
        public string Custom36 { get; set; }

        [NotUpdatableField]
        public string Custom37 { get; set; }

        [NotUpdatableField]
        public string Custom38 { get; set; }

        [NotUpdatableField]
        public string Custom39 { get; set; }

        [NotUpdatableField]
        public string Custom40 { get; set; }

        [NotUpdatableField]
        public string Custom41 { get; set; }

        [NotUpdatableField]
        public string Custom42 { get; set; }

        [NotUpdatableField]
        public string Custom43 { get; set; }

        [NotUpdatableField]
        public string Custom44 { get; set; }

        [NotUpdatableField]
        public string Custom45 { get; set; }

        [NotUpdatableField]
        public string Custom46 { get; set; }

        [NotUpdatableField]
        public string Custom47 { get; set; }

        [NotUpdatableField]
        public string Custom48 { get; set; }

        [NotUpdatableField]
        public string Custom49 { get; set; }

        [NotUpdatableField]
        public string Custom50 { get; set; }

        [NotUpdatableField]
        public string Custom51 { get; set; }

        [NotUpdatableField]
        public string Custom52 { get; set; }

        [NotUpdatableField]
        public string Custom53 { get; set; }

        [NotUpdatableField]
        public string Custom54 { get; set; }

        [NotUpdatableField]
        public string Custom55 { get; set; }

        [NotUpdatableField]
        public string Custom56 { get; set; }

        [NotUpdatableField]
        public string Custom57 { get; set; }

        [NotUpdatableField]
        public string Custom58 { get; set; }

        [NotUpdatableField]
        public string Custom59 { get; set; }

        [NotUpdatableField]
        public string Custom60 { get; set; }

        [NotUpdatableField]
        public string Custom61 { get; set; }

        [NotUpdatableField]
        public string Custom62 { get; set; }

        [NotUpdatableField]
        public string Custom63 { get; set; }

        [NotUpdatableField]
        public string Custom64 { get; set; }

        [NotUpdatableField]
        public string Custom65 { get; set; }

        [NotUpdatableField]
        public string Custom66 { get; set; }

        [NotUpdatableField]
        public string Custom67 { get; set; }

        [NotUpdatableField]
        public string Custom68 { get; set; }

        [NotUpdatableField]
        public string Custom69 { get; set; }

        [NotUpdatableField]
        public string Custom70 { get; set; }

        [NotUpdatableField]
        public string Custom71 { get; set; }

        [NotUpdatableField]
        public string Custom72 { get; set; }

        [NotUpdatableField]
        public string Custom73 { get; set; }

        [NotUpdatableField]
        public string Custom74 { get; set; }

        [NotUpdatableField]
        public string Custom75 { get; set; }

        [NotUpdatableField]
        public string Custom76 { get; set; }

        [NotUpdatableField]
        public string Custom77 { get; set; }

        [NotUpdatableField]
        public string Custom78 { get; set; }

        [NotUpdatableField]
        public string Custom79 { get; set; }

        [NotUpdatableField]
        public string Custom80 { get; set; }

        [NotUpdatableField]
        public string Custom81 { get; set; }

        [NotUpdatableField]
        public string Custom82 { get; set; }

        [NotUpdatableField]
        public string Custom83 { get; set; }

        [NotUpdatableField]
        public string Custom84 { get; set; }

        [NotUpdatableField]
        public string Custom85 { get; set; }

        [NotUpdatableField]
        public string Custom86 { get; set; }

        [NotUpdatableField]
        public string Custom87 { get; set; }

        [NotUpdatableField]
        public string Custom88 { get; set; }

        [NotUpdatableField]
        public string Custom89 { get; set; }

        [NotUpdatableField]
        public string Custom90 { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrLinkedTestSets { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrLinkedTests { get; set; }

        /// <summary>
        /// Ignore removes CustomValues from OrmLite's mapping entirely, so it is neither selected
        /// nor written. It holds data only if code assigns it, and nothing here ties its length or
        /// order to the Custom properties.
        /// </summary>
        [NotUpdatableField]
        [Ignore]
        public string[] CustomValues { get; set; }

        #endregion
    }
}
