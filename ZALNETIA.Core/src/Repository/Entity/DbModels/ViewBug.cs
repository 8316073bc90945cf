/*
 * Declares the OrmLite type that reads rows of the dbo.View_Bugs view, keyed by the BugId column
 * and marked ICustomSpecificEntity. Every mapped column carries NotUpdatableField, and the date,
 * opener, closer, resolver, updater, import and ProjId columns also carry DoNotCopyToRecordset.
 * Beyond the bug's own fields it returns display names, counts, source and destination ids,
 * escalation data and ninety Custom text columns. CustomValues sits beside those columns without
 * being mapped.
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
  /// Maps the dbo.View_Bugs view through OrmLite: the columns of View_BugsTruncated with the long
  /// texts in full (so no DataTruncated flag). Reads only; writes go through TableBug.
  /// </summary>
  [Alias("View_Bugs")]
  [Schema("dbo")]
  public class ViewBug : IDbEntity, IHasId<int>, IIdentifiableEntity<int>, ICustomSpecificEntity
  {
    /// <summary>
    /// Id maps to BugId through the Alias, so IHasId&lt;int&gt; sees a property named Id. There is
    /// no AutoIncrement because the key is read from the view, not generated.
    /// </summary>
    [Alias("BugId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    /// <summary>
    /// DateOpened is a Required, non-nullable DateTime, so every row supplies it. DateResolved and
    /// DateClosed below accept null.
    /// </summary>
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateOpened { get; set; }

    [NotUpdatableField]
    [DoNotCopyToRecordset]
    public DateTime? DateResolved { get; set; }

    [NotUpdatableField]
    [DoNotCopyToRecordset]
    public DateTime? DateClosed { get; set; }

    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    /// <summary>
    /// String and Int32 are the same types as string and int, so these declarations behave exactly
    /// like the lowercase ones in the other models.
    /// </summary>
    [NotUpdatableField]
    public String Title { get; set; }

    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 ProjId { get; set; }

    /// <summary>
    /// The status, severity, priority and other Code columns are plain strings, and this type does
    /// not check them against any list.
    /// </summary>
    [NotUpdatableField]
    public String StatusCode { get; set; }

    [NotUpdatableField]
    public String SeverityCode { get; set; }

    [NotUpdatableField]
    public String PriorityCode { get; set; }

    [NotUpdatableField]
    public String SoftwareVersionCode { get; set; }

    [NotUpdatableField]
    public String HowFoundCode { get; set; }

    [NotUpdatableField]
    public String ModuleCode { get; set; }

    [NotUpdatableField]
    public String FunctionalAreaCode { get; set; }

    [NotUpdatableField]
    public String IssueCode { get; set; }

    [NotUpdatableField]
    public String ResolutionCode { get; set; }

    /// <summary>
    /// AssigneeUserId is a Required Int32 while OwnerUserId further down is nullable. Code reading
    /// a bug always gets an assignee value but must test the owner for null.
    /// </summary>
    [NotUpdatableField]
    [Required]
    public Int32 AssigneeUserId { get; set; }

    /// <summary>
    /// OpenedBy is Required, while ClosedBy and ResolvedBy below are nullable; all three carry
    /// DoNotCopyToRecordset.
    /// </summary>
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public Int32 OpenedBy { get; set; }

    [NotUpdatableField]
    [DoNotCopyToRecordset]
    public Int32? ClosedBy { get; set; }

    [NotUpdatableField]
    [DoNotCopyToRecordset]
    public Int32? ResolvedBy { get; set; }

    [NotUpdatableField]
    public String Description { get; set; }

    [NotUpdatableField]
    public String StepsToRepro { get; set; }

    [NotUpdatableField]
    public String ExpectedResults { get; set; }

    [NotUpdatableField]
    public String Resolution { get; set; }

    /// <summary>
    /// Custom1 through Custom10 sit here next to the core fields, and Custom11 to Custom90 follow
    /// after the escalation columns. All ninety are strings mapped to columns of the same names.
    /// </summary>
    [NotUpdatableField]
    public String Custom1 { get; set; }

    [NotUpdatableField]
    public String Custom2 { get; set; }

    [NotUpdatableField]
    public String Custom3 { get; set; }

    [NotUpdatableField]
    public String Custom4 { get; set; }

    [NotUpdatableField]
    public String Custom5 { get; set; }

    [NotUpdatableField]
    public String Custom6 { get; set; }

    [NotUpdatableField]
    public String Custom7 { get; set; }

    [NotUpdatableField]
    public String Custom8 { get; set; }

    [NotUpdatableField]
    public String Custom9 { get; set; }

    [NotUpdatableField]
    public String Custom10 { get; set; }

    /// <summary>
    /// DateCreated is Compute and nullable, so OrmLite leaves it out of any insert or update of
    /// this type and it may read back as null.
    /// </summary>
    [Compute]
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    public DateTime? DateCreated { get; set; }

    [NotUpdatableField]
    [DoNotCopyToRecordset]
    public Int32? UpdateUserId { get; set; }

    /// <summary>
    /// OriginalId and ImportId are both nullable ids; of the two, only ImportId also carries
    /// DoNotCopyToRecordset.
    /// </summary>
    [NotUpdatableField]
    public Int32? OriginalId { get; set; }

    [NotUpdatableField]
    [DoNotCopyToRecordset]
    public Int32? ImportId { get; set; }

    [NotUpdatableField]
    public Int32? OwnerUserId { get; set; }

    [NotUpdatableField]
    public String TypeCode { get; set; }

    [NotUpdatableField]
    public String OriginCode { get; set; }

    [NotUpdatableField]
    public Int32? TestCaseId { get; set; }

    [NotUpdatableField]
    public Int32? FolderId { get; set; }

    /// <summary>
    /// For estimates and actuals, hours are Decimal? and dates DateTime?. PctComplete is a Byte?,
    /// which limits it to 0 through 255 and allows null, so a value such as 300 cannot be held.
    /// </summary>
    [NotUpdatableField]
    public Decimal? EstHrs { get; set; }

    [NotUpdatableField]
    public DateTime? EstStart { get; set; }

    [NotUpdatableField]
    public DateTime? EstFinish { get; set; }

    [NotUpdatableField]
    public Byte? PctComplete { get; set; }

    [NotUpdatableField]
    public Decimal? ActHrs { get; set; }

    [NotUpdatableField]
    public DateTime? ActStart { get; set; }

    [NotUpdatableField]
    public DateTime? ActFinish { get; set; }

    [NotUpdatableField]
    public Decimal? EstHrsRemaining { get; set; }

    /// <summary>
    /// ActualResults and IntegrationKeys are free text that this type stores without parsing.
    /// </summary>
    [NotUpdatableField]
    public String ActualResults { get; set; }

    [NotUpdatableField]
    public String IntegrationKeys { get; set; }

    /// <summary>
    /// AssignedToName through OwnerName are text columns read as the view returns them. This type
    /// does not derive them from AssigneeUserId, OpenedBy or the other id columns.
    /// </summary>
    [NotUpdatableField]
    public String AssignedToName { get; set; }

    [NotUpdatableField]
    public String OpenedByName { get; set; }

    [NotUpdatableField]
    public String OpenedByEmail { get; set; }

    [NotUpdatableField]
    public String OpenedByCompany { get; set; }

    [NotUpdatableField]
    public String ClosedByName { get; set; }

    [NotUpdatableField]
    public String ResolvedByName { get; set; }

    [NotUpdatableField]
    public String UserName { get; set; }

    [NotUpdatableField]
    public String OwnerName { get; set; }

    [NotUpdatableField]
    public String NotesDescription { get; set; }

    /// <summary>
    /// The Source columns and the Destination columns below them are all Int32?, so each may be
    /// null independently of the others.
    /// </summary>
    [NotUpdatableField]
    public Int32? SourceID { get; set; }

    [NotUpdatableField]
    public Int32? SourceProject { get; set; }

    [NotUpdatableField]
    public Int32? SourceProjId { get; set; }

    [NotUpdatableField]
    public Int32? SourceFastEditTitle { get; set; }

    [NotUpdatableField]
    public Int32? DestinationId { get; set; }

    [NotUpdatableField]
    public Int32? DestinationProject { get; set; }

    [NotUpdatableField]
    public Int32? DestinationProjId { get; set; }

    [NotUpdatableField]
    public Int32? DestinationFastEditTitle { get; set; }

    /// <summary>
    /// The Nbr counts here are Int32?, so a count can read as null rather than 0, while
    /// NbrEscalations further down is a Required Int32.
    /// </summary>
    [NotUpdatableField]
    public Int32? NbrFilesNotSecured { get; set; }

    [NotUpdatableField]
    public Int32? NbrFiles { get; set; }

    [NotUpdatableField]
    public Int32? NbrNotes { get; set; }

    [NotUpdatableField]
    public Int32? NbrEvents { get; set; }

    [NotUpdatableField]
    public Int32? NbrTasks { get; set; }

    [NotUpdatableField]
    public String FolderName { get; set; }

    /// <summary>
    /// FolderIsActive is a string, not a bool, so it is compared as text.
    /// </summary>
    [NotUpdatableField]
    public String FolderIsActive { get; set; }

    /// <summary>
    /// Among the escalation columns, NbrEscalations and LastEscalationRule are Required, while the
    /// date and rule id of the last escalation are nullable.
    /// </summary>
    [NotUpdatableField]
    [Required]
    public Int32 NbrEscalations { get; set; }

    [NotUpdatableField]
    public DateTime? DateLastEscalated { get; set; }

    [NotUpdatableField]
    public Int32? LastEscalationRuleId { get; set; }

    [NotUpdatableField]
    [Required]
    public String LastEscalationRule { get; set; }

    /// <summary>
    /// Custom11 to Custom90 continue the series begun by Custom1 to Custom10. Property names map
    /// straight to column names, so adding or renaming one needs a matching column in the view.
    /// </summary>
    [NotUpdatableField]
    public String Custom11 { get; set; }

    [NotUpdatableField]
    public String Custom12 { get; set; }

    [NotUpdatableField]
    public String Custom13 { get; set; }

    [NotUpdatableField]
    public String Custom14 { get; set; }

    [NotUpdatableField]
    public String Custom15 { get; set; }

    [NotUpdatableField]
    public String Custom16 { get; set; }

    [NotUpdatableField]
    public String Custom17 { get; set; }

    [NotUpdatableField]
    public String Custom18 { get; set; }

    [NotUpdatableField]
    public String Custom19 { get; set; }

    [NotUpdatableField]
    public String Custom20 { get; set; }

    [NotUpdatableField]
    public String Custom21 { get; set; }

    [NotUpdatableField]
    public String Custom22 { get; set; }

    [NotUpdatableField]
    public String Custom23 { get; set; }

    [NotUpdatableField]
    public String Custom24 { get; set; }

    [NotUpdatableField]
    public String Custom25 { get; set; }

    [NotUpdatableField]
    public String Custom26 { get; set; }

    [NotUpdatableField]
    public String Custom27 { get; set; }

    [NotUpdatableField]
    public String Custom28 { get; set; }

    [NotUpdatableField]
    public String Custom29 { get; set; }

    [NotUpdatableField]
    public String Custom30 { get; set; }

    [NotUpdatableField]
    public String Custom31 { get; set; }

    [NotUpdatableField]
    public String Custom32 { get; set; }

    [NotUpdatableField]
    public String Custom33 { get; set; }

    [NotUpdatableField]
    public String Custom34 { get; set; }

    [NotUpdatableField]
    public String Custom35 { get; set; }

    [NotUpdatableField]
    public String Custom36 { get; set; }

    [NotUpdatableField]
    public String Custom37 { get; set; }

    [NotUpdatableField]
    public String Custom38 { get; set; }

    [NotUpdatableField]
    public String Custom39 { get; set; }

    [NotUpdatableField]
    public String Custom40 { get; set; }

    [NotUpdatableField]
    public String Custom41 { get; set; }

    [NotUpdatableField]
    public String Custom42 { get; set; }

    [NotUpdatableField]
    public String Custom43 { get; set; }

    [NotUpdatableField]
    public String Custom44 { get; set; }

    [NotUpdatableField]
    public String Custom45 { get; set; }

    [NotUpdatableField]
    public String Custom46 { get; set; }

    [NotUpdatableField]
    public String Custom47 { get; set; }

    [NotUpdatableField]
    public String Custom48 { get; set; }

    [NotUpdatableField]
    public String Custom49 { get; set; }

    [NotUpdatableField]
    public String Custom50 { get; set; }

    [NotUpdatableField]
    public String Custom51 { get; set; }

    [NotUpdatableField]
    public String Custom52 { get; set; }

    [NotUpdatableField]
    public String Custom53 { get; set; }

    [NotUpdatableField]
    public String Custom54 { get; set; }

    [NotUpdatableField]
    public String Custom55 { get; set; }

    [NotUpdatableField]
    public String Custom56 { get; set; }

    [NotUpdatableField]
    public String Custom57 { get; set; }

    [NotUpdatableField]
    public String Custom58 { get; set; }

    [NotUpdatableField]
    public String Custom59 { get; set; }

    [NotUpdatableField]
    public String Custom60 { get; set; }

    [NotUpdatableField]
    public String Custom61 { get; set; }

    [NotUpdatableField]
    public String Custom62 { get; set; }

    [NotUpdatableField]
    public String Custom63 { get; set; }

    [NotUpdatableField]
    public String Custom64 { get; set; }

    [NotUpdatableField]
    public String Custom65 { get; set; }

    [NotUpdatableField]
    public String Custom66 { get; set; }

    [NotUpdatableField]
    public String Custom67 { get; set; }

    [NotUpdatableField]
    public String Custom68 { get; set; }

    [NotUpdatableField]
    public String Custom69 { get; set; }

    [NotUpdatableField]
    public String Custom70 { get; set; }

    [NotUpdatableField]
    public String Custom71 { get; set; }

    [NotUpdatableField]
    public String Custom72 { get; set; }

    [NotUpdatableField]
    public String Custom73 { get; set; }

    [NotUpdatableField]
    public String Custom74 { get; set; }

    [NotUpdatableField]
    public String Custom75 { get; set; }

    [NotUpdatableField]
    public String Custom76 { get; set; }

    [NotUpdatableField]
    public String Custom77 { get; set; }

    [NotUpdatableField]
    public String Custom78 { get; set; }

    [NotUpdatableField]
    public String Custom79 { get; set; }

    [NotUpdatableField]
    public String Custom80 { get; set; }

    [NotUpdatableField]
    public String Custom81 { get; set; }

    [NotUpdatableField]
    public String Custom82 { get; set; }

    [NotUpdatableField]
    public String Custom83 { get; set; }

    [NotUpdatableField]
    public String Custom84 { get; set; }

    [NotUpdatableField]
    public String Custom85 { get; set; }

    [NotUpdatableField]
    public String Custom86 { get; set; }

    [NotUpdatableField]
    public String Custom87 { get; set; }

    [NotUpdatableField]
    public String Custom88 { get; set; }

    [NotUpdatableField]
    public String Custom89 { get; set; }

    [NotUpdatableField]
    public String Custom90 { get; set; }

    /// <summary>
    /// ActionId is a nullable Guid, and SynchedIds below is plain text that this type does not
    /// split or parse.
    /// </summary>
    [NotUpdatableField]
    public Guid? ActionId { get; set; }

    [NotUpdatableField]
    public String SynchedIds { get; set; }

    /// <summary>
    /// Ignore keeps CustomValues out of OrmLite's column mapping, so a query never fills it and it
    /// stays null until other code assigns it. Nothing in this type ties its entries to Custom1
    /// through Custom90.
    /// </summary>
    [NotUpdatableField]
    [Ignore]
    public String[] CustomValues { get; set; }
  }
}
