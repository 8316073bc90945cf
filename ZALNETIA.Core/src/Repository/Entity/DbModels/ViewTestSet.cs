/*
 * Maps one row of the dbo.View_TestSets database view onto a plain property bag that ServiceStack
 * OrmLite can read into and write from. Each column keeps its property name except the key, which
 * is read from TestSetId but exposed as Id so the class meets the IHasId<int> contract. Attributes
 * sort the properties into groups: a column OrmLite reads but never writes (DateCreated), a
 * property it ignores entirely (CustomValues), and many tagged NotUpdatableField or
 * DoNotCopyToRecordset for the project's own handling. There is no logic or shared state, and
 * every value arrives through the public setters.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using System;

    using ServiceStack.DataAnnotations;
    using ServiceStack.DesignPatterns.Model;
    using ServiceStack.OrmLite;

    using ZALNETIA.Common.Attributes;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Repository.Entity.Attributes;
    using ZALNETIA.Core.Repository.Entity.Interfaces;

    using Required = System.ComponentModel.DataAnnotations.RequiredAttribute;

    /// <summary>
    /// OrmLite builds its SQL against dbo.View_TestSets from Schema and Alias; without Alias it
    /// would look for an object named after the class, ViewTestSet, instead.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_TestSets")]
    [Cacheable("TestSets")]
    public class ViewTestSet : IDbEntity, IHasId<int>, IIdentifiableEntity<int>, ICustomSpecificEntity
    {
        /// <summary>
        /// Alias maps the TestSetId column onto Id, the member that IHasId&lt;int&gt; and the
        /// PrimaryKey attribute both rely on; OrmLite uses this key in the WHERE clause of
        /// single-row lookups, updates and deletes. It also carries NotUpdatableField, like the
        /// view-derived columns further down.
        /// </summary>
        [Alias("TestSetId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// ProjId, UpdateUserId, ImportId, DateCreated and DateUpdated are the only properties
        /// tagged DoNotCopyToRecordset, so any code that filters on that marker skips exactly these
        /// five; adding the tag elsewhere changes that set.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        /// <summary>
        /// Nullable ints such as FolderId, OriginalId and AssigneeUserId can hold null for a
        /// missing value, while the Required ones are plain ints with no null state and read as 0
        /// on a new instance.
        /// </summary>
        public int? FolderId { get; set; }

        [Required]
        public int CreateUserId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        public int? OriginalId { get; set; }

        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }

        [Required]
        public int OwnerUserId { get; set; }

        public int? AssigneeUserId { get; set; }

        [Required]
        public string Title { get; set; }

        /// <summary>
        /// IsActive, IsSequential, FolderIsActive and AllowRun are strings rather than bools, so
        /// any test against them must match the exact text the view returns.
        /// </summary>
        [Required]
        public string IsActive { get; set; }

        [Required]
        public string IsSequential { get; set; }

        [Required]
        public string StatusCode { get; set; }

        public string PriorityCode { get; set; }

        [Required]
        public string ExecutionType { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Compute tells OrmLite the value comes from the database: it is filled on selects but
        /// left out of INSERT and UPDATE statements, so setting it in code does not change the
        /// stored value.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        public DateTime? EstStart { get; set; }

        public DateTime? EstFinish { get; set; }

        public DateTime? ActStart { get; set; }

        public DateTime? ActFinish { get; set; }

        /// <summary>
        /// FolderName opens a long run of properties marked NotUpdatableField; the markers, not the
        /// property types, decide which group a column belongs to, so a new column needs the same
        /// tag as its neighbours to be handled the same way.
        /// </summary>
        [NotUpdatableField]
        public string FolderName { get; set; }

        [NotUpdatableField]
        public string FolderIsActive { get; set; }

        [NotUpdatableField]
        public string AssignedToName { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }

        [NotUpdatableField]
        public string OwnerName { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrTests { get; set; }

        [NotUpdatableField]
        [Required]
        public string LastRunStatus { get; set; }

        [NotUpdatableField]
        public DateTime? LastRunDate { get; set; }

        [NotUpdatableField]
        public int? LastRunByUserId { get; set; }

        [NotUpdatableField]
        public string LastRunByUserName { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrTimesRun { get; set; }

        /// <summary>
        /// AvgRunTime and AvgRunTimeFormated arrive as separate columns; nothing in this class
        /// keeps the formatted text in step with the number if one is changed in code.
        /// </summary>
        [NotUpdatableField]
        public int? AvgRunTime { get; set; }

        [NotUpdatableField]
        public string AvgRunTimeFormated { get; set; }

        [NotUpdatableField]
        public string NotesDescription { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrEscalations { get; set; }

        [NotUpdatableField]
        public DateTime? DateLastEscalated { get; set; }

        [NotUpdatableField]
        public int? LastEscalationRuleId { get; set; }

        [NotUpdatableField]
        [Required]
        public string LastEscalationRule { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrFilesNotSecured { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrFiles { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrNotes { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrEvents { get; set; }

        /// <summary>
        /// PctComplete is a nullable byte, so it can hold only 0 to 255 or null; PctComplete,
        /// EstHrs, ActHrs and EstHrsRemaining carry no NotUpdatableField marker, unlike the
        /// last-run columns around them.
        /// </summary>
        public byte? PctComplete { get; set; }

        public decimal? EstHrs { get; set; }

        public decimal? ActHrs { get; set; }

        public decimal? EstHrsRemaining { get; set; }

        [NotUpdatableField]
        public int? LastRunReleaseId { get; set; }

        [NotUpdatableField]
        public string LastRunReleaseName { get; set; }

        [NotUpdatableField]
        public int? LastRunTestConfigId { get; set; }

        [NotUpdatableField]
        public string LastRunTestConfigName { get; set; }

        /// <summary>
        /// Custom1 to Custom10 have no NotUpdatableField marker, unlike Custom11 to Custom90, so
        /// only the first ten custom columns sit in the same group as Title and Description.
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

        /// <summary>
        /// DefaultHostId is unmarked while DefaultHostName beside it is tagged NotUpdatableField,
        /// the same split used for FolderId and FolderName.
        /// </summary>
        public int? DefaultHostId { get; set; }

        [NotUpdatableField]
        public string DefaultHostName { get; set; }

        /// <summary>
        /// Custom11 through Custom90, eighty columns in all, are each tagged NotUpdatableField,
        /// which places them with the view-derived columns rather than with Custom1 to Custom10.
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

        /// <summary>
        /// AllowRun is both Required and NotUpdatableField, like the count columns, and as a string
        /// it is null on a new instance until a row fills it.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string AllowRun { get; set; }

        [NotUpdatableField]
        public int? NbrSchedules { get; set; }

        /// <summary>
        /// FormatVersion and TestSetParams have no markers, so they fall in the same group as Title
        /// and the first ten custom columns; FormatVersion is nullable and stays null when no value
        /// is set.
        /// </summary>
        public int? FormatVersion { get; set; }

        public string TestSetParams { get; set; }

        /// <summary>
        /// The NbrLinked counts are Required ints tagged NotUpdatableField; as value types they
        /// start at 0 on a new instance rather than null.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int NbrLinkedProjectTasks { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrLinkedTestConfigurations { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrLinkedBugs { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrLinkedReleases { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrLinkedFunctionalSpecs { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrLinkedTestSchedules { get; set; }

        /// <summary>
        /// ProjName is Required and NotUpdatableField, while ProjId, the project key, is Required
        /// and DoNotCopyToRecordset instead.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string ProjName { get; set; }

        /// <summary>
        /// Ignore keeps OrmLite from mapping CustomValues to any column, so it is never read from
        /// or written to the view; its contents, if any, come from code outside this class.
        /// </summary>
        [Ignore]
        [NotUpdatableField]
        public string[] CustomValues { get; set; }

        /// <summary>
        /// OrmLite creates each row object through this public parameterless constructor and then
        /// sets the properties, so every property starts at its type default until a row is read
        /// into it.
        /// </summary>
        public ViewTestSet() { }
    }
}
