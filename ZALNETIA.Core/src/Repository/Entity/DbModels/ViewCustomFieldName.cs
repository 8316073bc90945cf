/*
 * Maps rows of the dbo.View_CustomFieldNames view into an OrmLite model. Each row holds ProjId,
 * Entity, an optional GroupId, EntityCode and ninety string columns Custom1 through Custom90. The
 * class uses the same Custom1 to Custom90 and CustomValues member names as ViewContactsAdHoc. Each
 * property is read from the view column with the same name. Every property carries
 * NotUpdatableField. Unlike ViewContactsAdHoc, the class declares no Id, no PrimaryKey attribute
 * and no IHasId<int>.
 */
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// With neither an Id property nor a PrimaryKey attribute, OrmLite takes the first declared
    /// property, ProjId, as the primary key. Moving another property above it would change the
    /// column that OrmLite's by-key operations use.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_CustomFieldNames")]
    public class ViewCustomFieldName : ICustomSpecificEntity
    {
        /// <summary>
        /// ProjId is a required non-nullable int, so an instance never filled from the view has
        /// ProjId 0. It is the only member of this class marked DoNotCopyToRecordset.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        /// <summary>
        /// Entity and EntityCode are Required strings, while GroupId between them is a nullable int
        /// that may come back null.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string Entity { get; set; }

        [NotUpdatableField]
        public int? GroupId { get; set; }

        [NotUpdatableField]
        [Required]
        public string EntityCode { get; set; }

        /// <summary>
        /// Custom1 through Custom90 are nullable strings carrying only NotUpdatableField. Each is
        /// bound by name to the view column of the same name. Renaming one changes the column that
        /// selects ask for, and a name the view lacks makes those selects fail.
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

        /// <summary>
        /// Custom90 is the last of the ninety slots, the same count as in ViewContactsAdHoc. Adding
        /// a Custom91 would need the view to expose that column.
        /// </summary>
        [NotUpdatableField]
        public string Custom90 { get; set; }

        #region not part of base

        /// <summary>
        /// Ignore keeps OrmLite from treating CustomValues as a column, so it is neither selected
        /// nor written. Nothing in this class fills it, so it stays null until other code assigns
        /// it.
        /// </summary>
        [NotUpdatableField]
        [Ignore]
        public string[] CustomValues { get; set; }

        #endregion
    }
}
