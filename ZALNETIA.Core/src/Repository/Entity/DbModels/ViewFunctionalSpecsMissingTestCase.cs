/*
 * Maps each row of the dbo.View_FunctionalSpecsMissingTestCases view through ServiceStack OrmLite
 * into one flat object. The object holds a functional spec's own fields, ninety Custom text
 * columns, user and folder names, file, note, event and task counts, and escalation data. Every
 * mapped property is marked NotUpdatableField, and the class has neither a [PrimaryKey] nor a
 * property named Id. CustomValues is the only member left out of the mapping, through [Ignore].
 */
#region

using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

#endregion

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// It implements ICustomSpecificEntity and not IHasId&lt;int&gt;, so it does not satisfy code
    /// constrained to IHasId&lt;int&gt; the way the other view models here do.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_FunctionalSpecsMissingTestCases")]
    public class ViewFunctionalSpecsMissingTestCase : IDbEntity, ICustomSpecificEntity
    {
        /// <summary>
        /// With no [PrimaryKey] and no Id property, OrmLite takes the first declared property as
        /// the key, so FunctSpecId must stay first; moving another property above it changes which
        /// column OrmLite treats as the key.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int FunctSpecId { get; set; }

        /// <summary>
        /// ProjId is required but also carries DoNotCopyToRecordset, the same marking given to
        /// DateCreated, DateUpdated, UpdateUserId, ImportId, OpenedBy and DateOpened, while the
        /// other columns do not have it.
        /// </summary>
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }

        /// <summary>
        /// Title, StatusCode and LastEscalationRule are the only string properties marked Required;
        /// every other string here may come back null.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string Title { get; set; }

        [Required]
        [NotUpdatableField]
        public string StatusCode { get; set; }

        [NotUpdatableField]
        public string Keywords { get; set; }

        [NotUpdatableField]
        public string Grouping { get; set; }

        [NotUpdatableField]
        public string SubGrouping { get; set; }

        [NotUpdatableField]
        public string Description { get; set; }

        [NotUpdatableField]
        public string BusinessRule { get; set; }

        /// <summary>
        /// Hour figures are decimal?, so fractional hours keep their exact value and a null from
        /// the view stays null; EstHrsRemaining further down follows the same rule.
        /// </summary>
        [NotUpdatableField]
        public decimal? EstHrs { get; set; }

        [NotUpdatableField]
        public decimal? ActHrs { get; set; }

        /// <summary>
        /// Estimated and actual finish dates are nullable, as are EstStart, ActStart, DateOpened
        /// and DateLastEscalated further down.
        /// </summary>
        [NotUpdatableField]
        public DateTime? EstFinish { get; set; }

        [NotUpdatableField]
        public DateTime? ActFinish { get; set; }

        [NotUpdatableField]
        public string Comments { get; set; }

        /// <summary>
        /// Custom1 through Custom10 sit here, while Custom11 through Custom90 come after
        /// LastEscalationRule, so in declaration order the Custom properties are not in numeric
        /// sequence; code that walks them in that order rather than by name sees them out of
        /// sequence.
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

        /// <summary>
        /// [Compute] marks DateCreated as a value the database computes, so OrmLite reads it but
        /// leaves it out of inserts and updates.
        /// </summary>
        [Compute]
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// DateUpdated and UpdateUserId are plain DateTime and int, so unlike the nullable dates
        /// and ids around them they always hold a value, the type default if nothing sets them.
        /// </summary>
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }

        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// OriginalId and ImportId are both int?, and only ImportId carries DoNotCopyToRecordset.
        /// </summary>
        [NotUpdatableField]
        public int? OriginalId { get; set; }

        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }

        [NotUpdatableField]
        public int? OwnerUserId { get; set; }

        [NotUpdatableField]
        public int? AssigneeUserId { get; set; }

        [NotUpdatableField]
        public int? FolderId { get; set; }

        [NotUpdatableField]
        public DateTime? EstStart { get; set; }

        [NotUpdatableField]
        public DateTime? ActStart { get; set; }

        /// <summary>
        /// PctComplete is a byte?, so it holds only 0 to 255 or null.
        /// </summary>
        [NotUpdatableField]
        public byte? PctComplete { get; set; }

        [NotUpdatableField]
        public decimal? EstHrsRemaining { get; set; }

        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? OpenedBy { get; set; }

        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public DateTime? DateOpened { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }

        [NotUpdatableField]
        public string OwnerName { get; set; }

        [NotUpdatableField]
        public string AssignedToName { get; set; }

        /// <summary>
        /// FunctionalSpecId is a second required int beside FunctSpecId. OrmLite's generated SELECT
        /// names one column for each mapped property, so each property here, this one included,
        /// must match a column of the view.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int FunctionalSpecId { get; set; }

        [NotUpdatableField]
        public string NotesDescription { get; set; }

        /// <summary>
        /// The file, note, event and task counts are int? and may be null, while NbrEscalations
        /// below is a required, non-nullable int.
        /// </summary>
        [NotUpdatableField]
        public int? NbrFiles { get; set; }

        [NotUpdatableField]
        public int? NbrNotes { get; set; }

        [NotUpdatableField]
        public int? NbrEvents { get; set; }

        [NotUpdatableField]
        public int? NbrTasks { get; set; }

        [NotUpdatableField]
        public string FolderName { get; set; }

        [NotUpdatableField]
        public string OpenedByName { get; set; }

        [NotUpdatableField]
        public string OpenedByEmail { get; set; }

        [NotUpdatableField]
        public string OpenedByCompany { get; set; }

        [NotUpdatableField]
        public int? NbrFilesNotSecured { get; set; }

        /// <summary>
        /// NbrEscalations and LastEscalationRule are required, while DateLastEscalated and
        /// LastEscalationRuleId are nullable, so the types allow a count and rule text with no date
        /// or rule id.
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

        /// <summary>
        /// Custom11 to Custom90 continue the string columns begun with Custom1 to Custom10. Each is
        /// selected by its own name, so adding another Custom property also needs a matching column
        /// in the view.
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
        /// ActionId is a Guid? and may be null.
        /// </summary>
        [NotUpdatableField]
        public Guid? ActionId { get; set; }

        /// <summary>
        /// [Ignore] keeps CustomValues out of OrmLite's column list, so it is never read from or
        /// written to the view and stays null on a freshly queried object until other code sets it.
        /// </summary>
        [NotUpdatableField]
        [Ignore]
        public string[] CustomValues { get; set; }
    }
}
