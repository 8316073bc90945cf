/*
 * Reads rows of the dbo.View_TestSetsAdHoc view into OrmLite objects that carry a test set's own
 * details, its run and escalation statistics, ninety free-text custom columns and a group of Test-
 * and Step-prefixed columns. Every property is marked NotUpdatableField, and a few also carry
 * DoNotCopyToRecordset. Apart from Id, whose column is aliased, each property is matched to a view
 * column of the same name. The class implements IHasId<int> through Id and also
 * ICustomSpecificEntity, and the CustomValues array is kept outside the column mapping.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// Schema and Alias together make OrmLite address the view as dbo.View_TestSetsAdHoc instead of
    /// a table named after the class, so renaming the class leaves the generated SQL unchanged.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_TestSetsAdHoc")]
    public class ViewTestSetsAdHoc : IDbEntity, IHasId<int>, IIdentifiableEntity<int>, ICustomSpecificEntity
    {
        /// <summary>
        /// Id is bound to the TestSetId column and declared the primary key, so an OrmLite fetch by
        /// id, such as a single-row lookup for 42, filters on TestSetId = 42.
        /// </summary>
        [Required]
        [Alias("TestSetId")]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        /// <summary>
        /// ProjId is one of five properties marked DoNotCopyToRecordset, together with
        /// UpdateUserId, ImportId, DateCreated and DateUpdated, and the remaining properties lack
        /// that mark.
        /// </summary>
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        /// <summary>
        /// Nullable types such as int? here match columns that may hold NULL, so a NULL FolderId
        /// loads as null rather than 0 and callers must check HasValue before using it.
        /// </summary>
        [NotUpdatableField]
        public int? FolderId { get; set; }
        [Required]
        [NotUpdatableField]
        public int CreateUserId { get; set; }
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// OriginalId and ImportId are nullable while CreateUserId, UpdateUserId and OwnerUserId
        /// are required ints, so only the former two can be absent on a loaded row.
        /// </summary>
        [NotUpdatableField]
        public int? OriginalId { get; set; }
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }
        [Required]
        [NotUpdatableField]
        public int OwnerUserId { get; set; }
        [NotUpdatableField]
        public int? AssigneeUserId { get; set; }
        [Required]
        [NotUpdatableField]
        public string Title { get; set; }
        /// <summary>
        /// IsActive, IsSequential, StatusCode and ExecutionType are kept as strings, not bool or
        /// enum, so comparisons against them must use the exact text the view returns.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string IsActive { get; set; }
        [Required]
        [NotUpdatableField]
        public string IsSequential { get; set; }
        [Required]
        [NotUpdatableField]
        public string StatusCode { get; set; }
        [NotUpdatableField]
        public string PriorityCode { get; set; }
        [Required]
        [NotUpdatableField]
        public string ExecutionType { get; set; }
        [NotUpdatableField]
        public string Description { get; set; }
        /// <summary>
        /// Compute marks DateCreated as a computed column for OrmLite, which leaves it out of the
        /// columns it writes on insert or update while still reading it back on a select.
        /// </summary>
        [Required]
        [Compute]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        /// <summary>
        /// The four estimated and actual start and finish dates are nullable and load as null when
        /// the view has no value for them.
        /// </summary>
        [NotUpdatableField]
        public DateTime? EstStart { get; set; }
        [NotUpdatableField]
        public DateTime? EstFinish { get; set; }
        [NotUpdatableField]
        public DateTime? ActStart { get; set; }
        [NotUpdatableField]
        public DateTime? ActFinish { get; set; }
        /// <summary>
        /// FolderName, AssignedToName, UserName and OwnerName are plain strings read alongside the
        /// id columns above, and the class does not look any of them up itself.
        /// </summary>
        [NotUpdatableField]
        public string FolderName { get; set; }
        [NotUpdatableField]
        public string AssignedToName { get; set; }
        [NotUpdatableField]
        public string UserName { get; set; }
        [NotUpdatableField]
        public string OwnerName { get; set; }
        [Required]
        [NotUpdatableField]
        public int NbrTests { get; set; }
        /// <summary>
        /// LastRunStatus is declared Required, whereas the date, user and release details of the
        /// last run below are all nullable and may be absent on the same row.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string LastRunStatus { get; set; }
        [NotUpdatableField]
        public DateTime? LastRunDate { get; set; }
        [NotUpdatableField]
        public int? LastRunByUserId { get; set; }
        [NotUpdatableField]
        public string LastRunByUserName { get; set; }
        [Required]
        [NotUpdatableField]
        public int NbrTimesRun { get; set; }
        /// <summary>
        /// AvgRunTime holds the raw number and AvgRunTimeFormated a separate text column from the
        /// view, and the class does no conversion between them, so each is read as stored.
        /// </summary>
        [NotUpdatableField]
        public int? AvgRunTime { get; set; }
        [NotUpdatableField]
        public string AvgRunTimeFormated { get; set; }
        [NotUpdatableField]
        public string NotesDescription { get; set; }
        /// <summary>
        /// NbrEscalations is a required int while DateLastEscalated and LastEscalationRuleId are
        /// nullable, so a count of 0 can sit beside null escalation details.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int NbrEscalations { get; set; }
        [NotUpdatableField]
        public DateTime? DateLastEscalated { get; set; }
        [NotUpdatableField]
        public int? LastEscalationRuleId { get; set; }
        [Required]
        [NotUpdatableField]
        public string LastEscalationRule { get; set; }
        [Required]
        [NotUpdatableField]
        public int NbrFilesNotSecured { get; set; }
        [Required]
        [NotUpdatableField]
        public int NbrFiles { get; set; }
        [Required]
        [NotUpdatableField]
        public int NbrNotes { get; set; }
        [Required]
        [NotUpdatableField]
        public int NbrEvents { get; set; }
        /// <summary>
        /// PctComplete is a nullable Byte, so it carries only whole values from 0 to 255, or null.
        /// </summary>
        [NotUpdatableField]
        public Byte? PctComplete { get; set; }
        /// <summary>
        /// The hour figures are nullable decimals, so fractional values such as 2.5 hours load
        /// without rounding and a missing value stays null rather than 0.
        /// </summary>
        [NotUpdatableField]
        public decimal? EstHrs { get; set; }
        [NotUpdatableField]
        public decimal? ActHrs { get; set; }
        [NotUpdatableField]
        public decimal? EstHrsRemaining { get; set; }
        /// <summary>
        /// The last-run release and configuration each arrive as an id column and a name column,
        /// and the class does not tie them together, so both are read exactly as the view returns
        /// them.
        /// </summary>
        [NotUpdatableField]
        public int? LastRunReleaseId { get; set; }
        [NotUpdatableField]
        public string LastRunReleaseName { get; set; }
        [NotUpdatableField]
        public int? LastRunTestConfigId { get; set; }
        [NotUpdatableField]
        public string LastRunTestConfigName { get; set; }
        /// <summary>
        /// Custom1 to Custom90 are ninety separate string columns named exactly as the properties,
        /// so a new custom column in the view is only loaded once a property of the same name
        /// exists here.
        /// </summary>
        [NotUpdatableField]
        public string Custom1 { get; set; }
        [NotUpdatableField]
        public string Custom2 { get; set; }
        [NotUpdatableField]
        public string Custom3 { get; set; }
        [NotUpdatableField]
        public string Custom4 { get; set; }
        [NotUpdatableField]
        public string Custom5 { get; set; }
        [NotUpdatableField]
        public string Custom6 { get; set; }
        [NotUpdatableField]
        public string Custom7 { get; set; }
        [NotUpdatableField]
        public string Custom8 { get; set; }
        [NotUpdatableField]
        public string Custom9 { get; set; }
        [NotUpdatableField]
        public string Custom10 { get; set; }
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
        /// AllowRun is another required flag held as text rather than bool.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string AllowRun { get; set; }

        /// <summary>
        /// NbrSchedules is nullable, unlike the other Nbr counts in this class, which are required
        /// ints, so it can load as null where they load a number.
        /// </summary>
        [NotUpdatableField]
        public int? NbrSchedules { get; set; }
        [Required]
        [NotUpdatableField]
        public string ProjName { get; set; }
        /// <summary>
        /// Ignore keeps CustomValues out of OrmLite's column mapping, so no view column fills it
        /// and it stays null after a load until other code sets it, and nothing in this class
        /// copies Custom1 to Custom90 into it.
        /// </summary>
        [Ignore]
        [NotUpdatableField]
        public string[] CustomValues { get; set; }
        /// <summary>
        /// From here on the properties take Test or Step prefixes and, having no Alias, read view
        /// columns of exactly those names.
        /// </summary>
        [NotUpdatableField]
        public string TestAssignedToName { get; set; }
        [NotUpdatableField]
        public int? TestAssigneeUserId { get; set; }
        [NotUpdatableField]
        public string TestAvgRunTimeFormated { get; set; }
        /// <summary>
        /// TestDateCreated and TestDateUpdated are non-nullable DateTime, so a loaded row cannot
        /// represent them as null the way TestLastRunDate can.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public DateTime TestDateCreated { get; set; }
        [Required]
        [NotUpdatableField]
        public DateTime TestDateUpdated { get; set; }
        [NotUpdatableField]
        public string TestDescription { get; set; }
        [NotUpdatableField]
        public int? TestFolderId { get; set; }
        [NotUpdatableField]
        public string TestFolderName { get; set; }
        /// <summary>
        /// TestIsActive, TestIsActiveTestLib, TestIsStoppedOnFail and TestIsTokenized are four more
        /// required flags held as strings.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string TestIsActive { get; set; }
        [Required]
        [NotUpdatableField]
        public string TestIsActiveTestLib { get; set; }
        [Required]
        [NotUpdatableField]
        public string TestIsStoppedOnFail { get; set; }
        [Required]
        [NotUpdatableField]
        public string TestIsTokenized { get; set; }
        [NotUpdatableField]
        public string TestLastRunByName { get; set; }
        /// <summary>
        /// TestLastRunByUserId, TestLastRunReleaseId and TestLastRunTestConfigId are required ints,
        /// while their matching name columns and TestLastRunDate are nullable.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int TestLastRunByUserId { get; set; }
        [NotUpdatableField]
        public DateTime? TestLastRunDate { get; set; }
        [Required]
        [NotUpdatableField]
        public int TestLastRunReleaseId { get; set; }
        [NotUpdatableField]
        public string TestLastRunReleaseName { get; set; }
        [Required]
        [NotUpdatableField]
        public string TestLastRunStatus { get; set; }
        [Required]
        [NotUpdatableField]
        public int TestLastRunTestConfigId { get; set; }
        [NotUpdatableField]
        public string TestLastRunTestConfigName { get; set; }
        /// <summary>
        /// TestLastRunTestSet is an int paired with the text column TestLastRunTestSetTitle below.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int TestLastRunTestSet { get; set; }
        [NotUpdatableField]
        public string TestLastRunTestSetTitle { get; set; }
        [NotUpdatableField]
        public string TestPriority { get; set; }
        [Required]
        [NotUpdatableField]
        public int TestProjId { get; set; }
        [Required]
        [NotUpdatableField]
        public int TestSeq { get; set; }
        [Required]
        [NotUpdatableField]
        public string TestStatusCode { get; set; }
        [Required]
        [NotUpdatableField]
        public int TestTestId { get; set; }
        [NotUpdatableField]
        public string TestTokens { get; set; }
        [NotUpdatableField]
        public string TestType { get; set; }
        [Required]
        [NotUpdatableField]
        public string TestTitle { get; set; }
        [Required]
        [NotUpdatableField]
        public int TestUpdateUserId { get; set; }
        /// <summary>
        /// The Step-prefixed properties, TestStepId and Steps are all declared as required int
        /// columns.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int StepCreatedBy { get; set; }
        [Required]
        [NotUpdatableField]
        public int StepCritical { get; set; }
        [Required]
        [NotUpdatableField]
        public int StepDateCreated { get; set; }
        [Required]
        [NotUpdatableField]
        public int StepDateUpdated { get; set; }
        [Required]
        [NotUpdatableField]
        public int TestStepId { get; set; }
        [Required]
        [NotUpdatableField]
        public int StepUpdatedBy { get; set; }
        [Required]
        [NotUpdatableField]
        public int StepExpectedResult { get; set; }
        /// <summary>
        /// Steps is the last mapped column, and nothing in the class derives it from the other Step
        /// values.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int Steps { get; set; }
    }
}
