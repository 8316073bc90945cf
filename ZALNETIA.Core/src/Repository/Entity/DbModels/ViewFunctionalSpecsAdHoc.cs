/*
 * Maps each row of dbo.View_FunctionalSpecsAdHoc onto a plain OrmLite entity whose int Id reads
 * the FunctSpecId column, with the view's scheduling, ownership, count, escalation and numbered
 * custom text columns as properties. It has no methods: OrmLite sets properties from columns
 * matched by property name or Alias, and the implemented interfaces expose Id as the key. Every
 * property carries NotUpdatableField, and CustomValues is the only property left out of the column
 * mapping.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ZALNETIA.Common.Contracts;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
  /// <summary>
  /// Schema and Alias together make OrmLite address the source as dbo.View_FunctionalSpecsAdHoc, so
  /// the class name can change without changing the SQL name.
  /// </summary>
  [Schema("dbo")]
  [Alias("View_FunctionalSpecsAdHoc")]
  public class ViewFunctionalSpecsAdHoc : IDbEntity, IHasId<int>, IIdentifiableEntity<int>, ICustomSpecificEntity
  {
    /// <summary>
    /// Alias binds Id to the FunctSpecId column, so OrmLite lookups and primary key handling use
    /// FunctSpecId while code and the IHasId contract see Id; a new instance holds 0 until a row is
    /// loaded.
    /// </summary>
    [Alias("FunctSpecId"), NotUpdatableField, Required, PrimaryKey]
    public int Id { get; set; } = default!;

    /// <summary>
    /// ProjId is one of seven properties marked DoNotCopyToRecordset, with DateCreated,
    /// DateUpdated, UpdateUserId, ImportId, OpenedBy and DateOpened, so code keyed on that
    /// attribute treats exactly this set differently.
    /// </summary>
    [NotUpdatableField, DoNotCopyToRecordset, Required]
    public int ProjId { get; set; } = default!;

    /// <summary>
    /// Title is a non-nullable string initialised with default!, so a newly constructed instance
    /// actually holds null here until OrmLite fills it; StatusCode, IsActive and LastEscalationRule
    /// behave the same way.
    /// </summary>
    [NotUpdatableField, Required]
    public String Title { get; set; } = default!;

    [NotUpdatableField, Required]
    public String StatusCode { get; set; } = default!;

    [NotUpdatableField]
    public String? Keywords { get; set; }

    [NotUpdatableField]
    public String? Grouping { get; set; }

    [NotUpdatableField]
    public String? SubGrouping { get; set; }

    [NotUpdatableField]
    public String? Description { get; set; }

    [NotUpdatableField]
    public String? BusinessRule { get; set; }

    /// <summary>
    /// EstHrs and ActHrs are nullable decimals, so a NULL from the view arrives as null and stays
    /// distinct from 0 hours; sums over them need to handle null.
    /// </summary>
    [NotUpdatableField]
    public Decimal? EstHrs { get; set; }

    [NotUpdatableField]
    public Decimal? ActHrs { get; set; }

    /// <summary>
    /// EstFinish, ActFinish and the EstStart and ActStart columns further down are nullable, so an
    /// unset date is null rather than DateTime.MinValue.
    /// </summary>
    [NotUpdatableField]
    public DateTime? EstFinish { get; set; }

    [NotUpdatableField]
    public DateTime? ActFinish { get; set; }

    [NotUpdatableField]
    public String? Comments { get; set; }

    /// <summary>
    /// Custom1 to Custom10 sit here while Custom11 to Custom90 follow the escalation columns; all
    /// are nullable text with no initialiser, so each starts null.
    /// </summary>
    [NotUpdatableField]
    public String? Custom1 { get; set; }

    [NotUpdatableField]
    public String? Custom2 { get; set; }

    [NotUpdatableField]
    public String? Custom3 { get; set; }

    [NotUpdatableField]
    public String? Custom4 { get; set; }

    [NotUpdatableField]
    public String? Custom5 { get; set; }

    [NotUpdatableField]
    public String? Custom6 { get; set; }

    [NotUpdatableField]
    public String? Custom7 { get; set; }

    [NotUpdatableField]
    public String? Custom8 { get; set; }

    [NotUpdatableField]
    public String? Custom9 { get; set; }

    [NotUpdatableField]
    public String? Custom10 { get; set; }

    /// <summary>
    /// Compute tells OrmLite the database produces this value, so it is left out of generated
    /// INSERT and UPDATE statements and only read back; with no initialiser it is DateTime.MinValue
    /// on an instance that was never loaded.
    /// </summary>
    [Compute, NotUpdatableField, DoNotCopyToRecordset, Required]
    public DateTime DateCreated { get; set; }

    [NotUpdatableField, DoNotCopyToRecordset, Required]
    public DateTime DateUpdated { get; set; }

    [NotUpdatableField, DoNotCopyToRecordset, Required]
    public int UpdateUserId { get; set; }

    /// <summary>
    /// On a nullable type, default! yields null, so OriginalId and the other nullable int,
    /// DateTime, Byte and Decimal properties with this initialiser start null just as without it;
    /// the null-forgiving operator changes nothing for them.
    /// </summary>
    [NotUpdatableField]
    public int? OriginalId { get; set; } = default!;

    [NotUpdatableField, DoNotCopyToRecordset]
    public int? ImportId { get; set; } = default!;

    [NotUpdatableField]
    public int? OwnerUserId { get; set; } = default!;

    [NotUpdatableField]
    public int? AssigneeUserId { get; set; } = default!;

    [NotUpdatableField]
    public int? FolderId { get; set; } = default!;

    [NotUpdatableField]
    public DateTime? EstStart { get; set; } = default!;

    [NotUpdatableField]
    public DateTime? ActStart { get; set; } = default!;

    /// <summary>
    /// PctComplete is a nullable Byte, so it holds null or a value from 0 to 255; nothing in this
    /// class narrows that range further.
    /// </summary>
    [NotUpdatableField]
    public Byte? PctComplete { get; set; } = default!;

    [NotUpdatableField]
    public Decimal? EstHrsRemaining { get; set; } = default!;

    [NotUpdatableField, DoNotCopyToRecordset]
    public int? OpenedBy { get; set; } = default!;

    [NotUpdatableField, DoNotCopyToRecordset]
    public DateTime? DateOpened { get; set; } = default!;

    [NotUpdatableField]
    public String? IntegrationKeys { get; set; }

    /// <summary>
    /// IsActive is mapped as text rather than bool, so callers compare string values;
    /// FolderIsActive below is likewise text but nullable.
    /// </summary>
    [NotUpdatableField, Required]
    public String IsActive { get; set; } = default!;

    [NotUpdatableField]
    public String? UserName { get; set; } = default!;

    [NotUpdatableField]
    public String? OwnerName { get; set; } = default!;

    [NotUpdatableField]
    public String? AssignedToName { get; set; } = default!;

    [NotUpdatableField]
    public String? ProjName { get; set; } = default!;

    [NotUpdatableField]
    public int? DeptId { get; set; } = default!;

    /// <summary>
    /// NbrFiles, NbrNotes and NbrFilesNotSecured are nullable, so a NULL count from the view
    /// arrives as null rather than 0.
    /// </summary>
    [NotUpdatableField]
    public int? NbrFiles { get; set; } = default!;

    [NotUpdatableField]
    public int? NbrNotes { get; set; } = default!;

    [NotUpdatableField]
    public String? FolderName { get; set; } = default!;

    [NotUpdatableField]
    public String? FolderIsActive { get; set; } = default!;

    [NotUpdatableField]
    public String? OpenedByName { get; set; } = default!;

    [NotUpdatableField]
    public int? NbrFilesNotSecured { get; set; } = default!;

    /// <summary>
    /// Unlike the nullable counts above, NbrEscalations is a plain int, so an instance always
    /// reports a number, 0 before it is loaded.
    /// </summary>
    [NotUpdatableField, Required]
    public int NbrEscalations { get; set; } = default!;

    [NotUpdatableField]
    public DateTime? DateLastEscalated { get; set; } = default!;

    [NotUpdatableField]
    public int? LastEscalationRuleId { get; set; } = default!;

    [NotUpdatableField, Required]
    public String LastEscalationRule { get; set; } = default!;

    [NotUpdatableField]
    public String? Custom11 { get; set; }

    [NotUpdatableField]
    public String? Custom12 { get; set; }

    [NotUpdatableField]
    public String? Custom13 { get; set; }

    [NotUpdatableField]
    public String? Custom14 { get; set; }

    [NotUpdatableField]
    public String? Custom15 { get; set; }

    [NotUpdatableField]
    public String? Custom16 { get; set; }

    [NotUpdatableField]
    public String? Custom17 { get; set; }

    [NotUpdatableField]
    public String? Custom18 { get; set; }

    [NotUpdatableField]
    public String? Custom19 { get; set; }

    [NotUpdatableField]
    public String? Custom20 { get; set; }

    [NotUpdatableField]
    public String? Custom21 { get; set; }

    [NotUpdatableField]
    public String? Custom22 { get; set; }

    [NotUpdatableField]
    public String? Custom23 { get; set; }

    [NotUpdatableField]
    public String? Custom24 { get; set; }

    [NotUpdatableField]
    public String? Custom25 { get; set; }

    [NotUpdatableField]
    public String? Custom26 { get; set; }

    [NotUpdatableField]
    public String? Custom27 { get; set; }

    [NotUpdatableField]
    public String? Custom28 { get; set; }

    [NotUpdatableField]
    public String? Custom29 { get; set; }

    [NotUpdatableField]
    public String? Custom30 { get; set; }

    [NotUpdatableField]
    public String? Custom31 { get; set; }

    [NotUpdatableField]
    public String? Custom32 { get; set; }

    [NotUpdatableField]
    public String? Custom33 { get; set; }

    [NotUpdatableField]
    public String? Custom34 { get; set; }

    [NotUpdatableField]
    public String? Custom35 { get; set; }

    [NotUpdatableField]
    public String? Custom36 { get; set; }

    [NotUpdatableField]
    public String? Custom37 { get; set; }

    [NotUpdatableField]
    public String? Custom38 { get; set; }

    [NotUpdatableField]
    public String? Custom39 { get; set; }

    [NotUpdatableField]
    public String? Custom40 { get; set; }

    [NotUpdatableField]
    public String? Custom41 { get; set; }

    [NotUpdatableField]
    public String? Custom42 { get; set; }

    [NotUpdatableField]
    public String? Custom43 { get; set; }

    [NotUpdatableField]
    public String? Custom44 { get; set; }

    [NotUpdatableField]
    public String? Custom45 { get; set; }

    [NotUpdatableField]
    public String? Custom46 { get; set; }

    [NotUpdatableField]
    public String? Custom47 { get; set; }

    [NotUpdatableField]
    public String? Custom48 { get; set; }

    [NotUpdatableField]
    public String? Custom49 { get; set; }

    [NotUpdatableField]
    public String? Custom50 { get; set; }

    [NotUpdatableField]
    public String? Custom51 { get; set; }

    [NotUpdatableField]
    public String? Custom52 { get; set; }

    [NotUpdatableField]
    public String? Custom53 { get; set; }

    [NotUpdatableField]
    public String? Custom54 { get; set; }

    [NotUpdatableField]
    public String? Custom55 { get; set; }

    [NotUpdatableField]
    public String? Custom56 { get; set; }

    [NotUpdatableField]
    public String? Custom57 { get; set; }

    [NotUpdatableField]
    public String? Custom58 { get; set; }

    [NotUpdatableField]
    public String? Custom59 { get; set; }

    [NotUpdatableField]
    public String? Custom60 { get; set; }

    [NotUpdatableField]
    public String? Custom61 { get; set; }

    [NotUpdatableField]
    public String? Custom62 { get; set; }

    [NotUpdatableField]
    public String? Custom63 { get; set; }

    [NotUpdatableField]
    public String? Custom64 { get; set; }

    [NotUpdatableField]
    public String? Custom65 { get; set; }

    [NotUpdatableField]
    public String? Custom66 { get; set; }

    [NotUpdatableField]
    public String? Custom67 { get; set; }

    [NotUpdatableField]
    public String? Custom68 { get; set; }

    [NotUpdatableField]
    public String? Custom69 { get; set; }

    [NotUpdatableField]
    public String? Custom70 { get; set; }

    [NotUpdatableField]
    public String? Custom71 { get; set; }

    [NotUpdatableField]
    public String? Custom72 { get; set; }

    [NotUpdatableField]
    public String? Custom73 { get; set; }

    [NotUpdatableField]
    public String? Custom74 { get; set; }

    [NotUpdatableField]
    public String? Custom75 { get; set; }

    [NotUpdatableField]
    public String? Custom76 { get; set; }

    [NotUpdatableField]
    public String? Custom77 { get; set; }

    [NotUpdatableField]
    public String? Custom78 { get; set; }

    [NotUpdatableField]
    public String? Custom79 { get; set; }

    [NotUpdatableField]
    public String? Custom80 { get; set; }

    [NotUpdatableField]
    public String? Custom81 { get; set; }

    [NotUpdatableField]
    public String? Custom82 { get; set; }

    [NotUpdatableField]
    public String? Custom83 { get; set; }

    [NotUpdatableField]
    public String? Custom84 { get; set; }

    [NotUpdatableField]
    public String? Custom85 { get; set; }

    [NotUpdatableField]
    public String? Custom86 { get; set; }

    [NotUpdatableField]
    public String? Custom87 { get; set; }

    [NotUpdatableField]
    public String? Custom88 { get; set; }

    [NotUpdatableField]
    public String? Custom89 { get; set; }

    [NotUpdatableField]
    public String? Custom90 { get; set; }

    [NotUpdatableField]
    public String? NotesDescription { get; set; } = default!;

    [NotUpdatableField]
    public String? SynchedIds { get; set; } = default!;

    /// <summary>
    /// Ignore keeps CustomValues out of every generated SQL statement and out of row mapping, so
    /// after a load it stays null unless other code assigns it; nothing in this class links it to
    /// the Custom1 to Custom90 properties.
    /// </summary>
    [Ignore, NotUpdatableField]
    public String[]? CustomValues { get; set; } = default!;
  }
}
