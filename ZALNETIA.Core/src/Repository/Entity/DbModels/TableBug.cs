/*
 * Maps each row of dbo.Bugs to a plain OrmLite entity, using property names as column names except
 * Id, which is bound to BugId. The class has no logic: OrmLite builds its SQL from the Alias,
 * Schema, AutoIncrement, PrimaryKey and Compute attributes, and the key and audit columns also
 * carry the project's NotUpdatableField and DoNotCopyToRecordset markers. IHasId<int> exposes Id
 * as the generic key.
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
  /// Maps the dbo.Bugs table through OrmLite.
  /// </summary>
  [Alias("Bugs")]
  [Schema("dbo")]
  public class TableBug : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// AutoIncrement tells OrmLite that the database generates BugId, so OrmLite omits it from
    /// INSERT statements and does not write any value set on a new object.
    /// </summary>
    [Alias("BugId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int ProjectId { get; set; }

    public string Title { get; set; }

    public string StatusCode { get; set; }

    public string SeverityCode { get; set; }

    public string PriorityCode { get; set; }

    public string SoftwareVersionCode { get; set; }

    public string HowFoundCode { get; set; }

    public string ModuleCode { get; set; }

    public string FunctionalAreaCode { get; set; }

    public string IssueCode { get; set; }

    public string ResolutionCode { get; set; }

    [Required]
    public int AssigneeUserId { get; set; }

    [Required]
    public int CreateUserId { get; set; }

    public int? ClosedBy { get; set; }

    public int? ResolvedBy { get; set; }

    public string Description { get; set; }

    public string StepsToRepro { get; set; }

    public string ExpectedResults { get; set; }

    public string Resolution { get; set; }

    [Required]
    public int OwnerUserId { get; set; }

    public string OriginCode { get; set; }

    [Required]
    public int TestCaseId { get; set; }

    [Required]
    public int FolderId { get; set; }

    public decimal? EstHrs { get; set; }

    /// <summary>
    /// EstStart, EstFinish, ActStart, ActFinish and the DateOpened, DateResolved and DateClosed
    /// columns below are non-nullable DateTime, so a property that is never assigned is sent as
    /// DateTime.MinValue rather than null.
    /// </summary>
    [Required]
    public DateTime EstStart { get; set; }

    [Required]
    public DateTime EstFinish { get; set; }

    /// <summary>
    /// PctComplete is a nullable byte, so it holds 0 to 255 or null; TableBugsDeleted declares the
    /// same column as a required int.
    /// </summary>
    public byte? PctComplete { get; set; }

    /// <summary>
    /// ActHrs is a required decimal, unlike the nullable EstHrs and EstHrsRemaining, and
    /// TableBugsDeleted makes it nullable.
    /// </summary>
    [Required]
    public decimal ActHrs { get; set; }

    [Required]
    public DateTime ActStart { get; set; }

    [Required]
    public DateTime ActFinish { get; set; }

    public decimal? EstHrsRemaining { get; set; }

    public string ActualResults { get; set; }

    [Required]
    public DateTime DateOpened { get; set; }

    [Required]
    public DateTime DateResolved { get; set; }

    [Required]
    public DateTime DateClosed { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    /// <summary>
    /// Compute marks DateCreated as filled by the database, so OrmLite leaves it out of inserts and
    /// updates and only reads it.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    public int? OriginalId { get; set; }

    public int? ImportId { get; set; }

    public string TypeCode { get; set; }

    public int? SourceID { get; set; }

    public int? SourceProject { get; set; }

    public int? SourceProjId { get; set; }

    public int? SourceFastEditTitle { get; set; }

    public int? DestinationId { get; set; }

    public int? DestinationProject { get; set; }

    public int? DestinationProjId { get; set; }

    public int? DestinationFastEditTitle { get; set; }

    public DateTime? DateLastEscalated { get; set; }

    public int? LastEscalationRuleId { get; set; }

    /// <summary>
    /// ActionId is a required Guid with nothing on this class to generate it, so it must be
    /// assigned before an insert.
    /// </summary>
    [Required]
    public Guid ActionId { get; set; }

    public string IntegrationKeys { get; set; }

    public string SynchedIds { get; set; }

    /// <summary>
    /// Custom1 to Custom10 exist on Bugs only; TableBugsDeleted has no matching properties.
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
  }
}
