/*
 * Carries one row of the dbo.View_TestCases view: a test case's text content (steps, expected and
 * actual results), planning estimates and actuals, joined user and folder names, count columns and
 * ninety text custom slots. OrmLite reads rows into it by column name, with TestCaseId surfacing
 * as Id. The attribute layout follows ViewTest: Compute drops DateCreated from OrmLite inserts and
 * updates, Ignore removes CustomValues from the mapping, and the project markers tag the audit,
 * joined, count and higher custom columns.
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
  /// Maps the dbo.View_TestCases view through OrmLite.
  /// </summary>
  [Alias("View_TestCases")]
  [Schema("dbo")]
  public class ViewTestCase : IDbEntity, IHasId<int>, IIdentifiableEntity<int>, ICustomSpecificEntity
  {
    /// <summary>
    /// The view's key column is TestCaseId, and Alias exposes it as Id for IHasId&lt;int&gt;, so a
    /// query on Id == 12 is sent as TestCaseId = 12.
    /// </summary>
    [Alias("TestCaseId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string Title { get; set; }

    public string StatusCode { get; set; }

    /// <summary>
    /// FunctSpecId may be null, and the spec's title arrives as the separate FunctSpecTitle column
    /// rather than being looked up from this id.
    /// </summary>
    public int? FunctSpecId { get; set; }

    public string Grouping { get; set; }

    public string SubGrouping { get; set; }

    public string Keywords { get; set; }

    /// <summary>
    /// Steps and ExpectedResults are plain text here, unlike the int Steps and ExpectedResult on
    /// ViewTest.
    /// </summary>
    public string Steps { get; set; }

    public string ExpectedResults { get; set; }

    /// <summary>
    /// Compute keeps DateCreated out of the INSERT and UPDATE statements OrmLite builds, so its
    /// value comes only from reads.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    /// <summary>
    /// DateUpdated and UpdateUserId lack Compute, so OrmLite includes them in writes;
    /// DoNotCopyToRecordset is their only distinguishing marker.
    /// </summary>
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    public int? OriginalId { get; set; }

    public int? ImportId { get; set; }

    public int? OwnerUserId { get; set; }

    public int? AssigneeUserId { get; set; }

    public int? FolderId { get; set; }

    public int? DefectId { get; set; }

    /// <summary>
    /// All estimates and actuals are nullable, with decimal? for hours and DateTime? for start and
    /// finish, so null columns read as null rather than as zero or a default date.
    /// </summary>
    public decimal? EstHrs { get; set; }

    public DateTime? EstStart { get; set; }

    public DateTime? EstFinish { get; set; }

    /// <summary>
    /// PctComplete is an int? with no range check in this class, so values outside 0 to 100 are not
    /// rejected here.
    /// </summary>
    public int? PctComplete { get; set; }

    public decimal? ActHrs { get; set; }

    public DateTime? ActStart { get; set; }

    public DateTime? ActFinish { get; set; }

    /// <summary>
    /// EstHrsRemaining is its own column, and nothing here computes it from EstHrs and ActHrs; for
    /// example, EstHrs 10 and ActHrs 4 do not force it to 6.
    /// </summary>
    public decimal? EstHrsRemaining { get; set; }

    /// <summary>
    /// AutomationScriptUNC and ActualResults are plain text columns with no format check.
    /// </summary>
    public string AutomationScriptUNC { get; set; }

    public string ActualResults { get; set; }

    /// <summary>
    /// The name columns sit beside their id columns, so changing OwnerUserId or AssigneeUserId on
    /// an instance leaves OwnerName and AssignedToName as they were read.
    /// </summary>
    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string OwnerName { get; set; }

    [NotUpdatableField]
    public string AssignedToName { get; set; }

    /// <summary>
    /// Unlike the other joined names in this class, FunctSpecTitle carries no NotUpdatableField
    /// marker.
    /// </summary>
    public string FunctSpecTitle { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    /// <summary>
    /// Every Nbr* count here except NbrEscalations is int? and can come back null, whereas ViewTest
    /// types most of its counts as non-nullable int.
    /// </summary>
    [NotUpdatableField]
    public int? NbrFiles { get; set; }

    [NotUpdatableField]
    public int? NbrFilesNotSecured { get; set; }

    [NotUpdatableField]
    public int? NbrNotes { get; set; }

    [NotUpdatableField]
    public int? NbrEvents { get; set; }

    [NotUpdatableField]
    public int? NbrTasks { get; set; }

    [NotUpdatableField]
    public string FolderName { get; set; }

    [NotUpdatableField]
    public string FolderIsActive { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrEscalations { get; set; }

    /// <summary>
    /// The escalation date and rule id are nullable, and LastEscalationRule carries the rule text
    /// as a separate column.
    /// </summary>
    public DateTime? DateLastEscalated { get; set; }

    public int? LastEscalationRuleId { get; set; }

    [NotUpdatableField]
    public string LastEscalationRule { get; set; }

    /// <summary>
    /// ProjId is non-nullable, so every row object holds a project number.
    /// </summary>
    [Required]
    public int ProjId { get; set; }

    /// <summary>
    /// Custom1 to Custom10 have only the plain mapping, while Custom11 through Custom90 each carry
    /// NotUpdatableField.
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
    /// Ignore removes CustomValues from OrmLite's mapping, so it is never read from or written to
    /// the view, and it stays null until code sets it.
    /// </summary>
    [NotUpdatableField]
    [Ignore]
    public string[] CustomValues { get; set; }
  }
}
