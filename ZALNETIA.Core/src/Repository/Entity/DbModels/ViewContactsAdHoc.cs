/*
 * Maps each row of the dbo.View_ContactsAdHoc database view to a flat ServiceStack OrmLite model.
 * Each row holds a contact's name, company, phones, status, dates, assigned and owning users with
 * their names, folder, escalation data and notes, plus ninety text slots Custom1 through Custom90.
 * OrmLite matches each property to the view column with the same name, except Id, which reads
 * ContactId through its Alias. Every property carries NotUpdatableField. Most properties are
 * nullable, so rows with missing values still load. CustomValues is the one member that is not a
 * column.
 */
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DesignPatterns.Model;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// Schema and Alias make OrmLite query dbo.View_ContactsAdHoc instead of a table named after
    /// the class. IHasId&lt;int&gt; is the ServiceStack contract that the Id property below
    /// satisfies, which lets generic by-id helpers accept this type.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_ContactsAdHoc")]
    public class ViewContactsAdHoc : IHasId<int>, IIdentifiableEntity<int>, ICustomSpecificEntity
    {
        #region messagebase

        /// <summary>
        /// Id is the primary key for OrmLite's by-id operations. Because of the Alias, the SQL
        /// names the ContactId column, so the property can be renamed without changing the queries.
        /// Removing the Alias would make queries ask for a column called Id. Being a non-nullable
        /// int, an unset Id reads 0.
        /// </summary>
        [NotUpdatableField]
        [Required]
        [Alias("ContactId")]
        [PrimaryKey]
        public int Id { get; set; }

        #endregion

        /// <summary>
        /// ContactPerson is one of five members marked Required, with Id, NbrEscalations,
        /// LastEscalationRule and NotesDescription. All other columns carry no Required marker.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string ContactPerson { get; set; }


        [NotUpdatableField]
        public string CompanyName { get; set; }




        [NotUpdatableField]
        public string Email { get; set; }

        [NotUpdatableField]
        public string Title { get; set; }

        /// <summary>
        /// The six phone-style columns, WorkPhone through Fax, are plain strings with no length or
        /// format attribute, so whatever text the view returns is kept as is.
        /// </summary>
        [NotUpdatableField]
        public string WorkPhone { get; set; }
        [NotUpdatableField]
        public string HomePhone { get; set; }
        [NotUpdatableField]
        public string CellPhone { get; set; }
        [NotUpdatableField]
        public string OtherPhone { get; set; }
        [NotUpdatableField]
        public string Pager { get; set; }
        [NotUpdatableField]
        public string Fax { get; set; }



        [NotUpdatableField]
        public string Website { get; set; }

        [NotUpdatableField]
        public string Status { get; set; }

        [NotUpdatableField]
        public string ContactType { get; set; }


        [NotUpdatableField]
        public string Description { get; set; }

        /// <summary>
        /// Date1stContact and DateCallBack are nullable, so a NULL in the view arrives as null
        /// rather than DateTime.MinValue. Callers must check HasValue before using them.
        /// </summary>
        [NotUpdatableField]
        public System.DateTime? Date1stContact { get; set; }


        [NotUpdatableField]
        public System.DateTime? DateCallBack { get; set; }


        /// <summary>
        /// AssigneeUserId and OwnerUserId hold only ids. The matching names are read from the
        /// separate AssignedToName and OwnerName columns further down, and this class does not keep
        /// the two in step.
        /// </summary>
        [NotUpdatableField]
        public int? AssigneeUserId { get; set; }


        [NotUpdatableField]
        public int? OwnerUserId { get; set; }


        [NotUpdatableField]
        public string PrimaryAddress { get; set; }

        /// <summary>
        /// Custom1 to Custom10 sit here and Custom11 to Custom90 after the escalation columns.
        /// OrmLite maps by name, so a property's position in the class does not change which column
        /// it reads.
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
        /// Compute tells OrmLite the database produces this value: it is read on select but left
        /// out of INSERT and UPDATE statements. This property and the next four are the only ones
        /// in the class that carry DoNotCopyToRecordset.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Compute]
        public System.DateTime? DateCreated { get; set; }


        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public System.DateTime? DateUpdated { get; set; }


        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }


        /// <summary>
        /// ProjId is nullable here, whereas ViewCustomFieldName declares its ProjId as a required
        /// non-nullable int.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ProjId { get; set; }


        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }


        [NotUpdatableField]
        public int? FolderId { get; set; }


        [NotUpdatableField]
        public string OutlookId { get; set; }


        /// <summary>
        /// UserName, AssignedToName, OwnerName, ProjName and FolderName are text columns the view
        /// returns next to the corresponding id columns. A caller changing an id on an instance
        /// does not change these names.
        /// </summary>
        [NotUpdatableField]
        public string UserName { get; set; }


        [NotUpdatableField]
        public string AssignedToName { get; set; }


        [NotUpdatableField]
        public string OwnerName { get; set; }


        [NotUpdatableField]
        public string ProjName { get; set; }


        [NotUpdatableField]
        public int? DeptId { get; set; }


        [NotUpdatableField]
        public string FolderName { get; set; }


        /// <summary>
        /// FolderIsActive is declared as a string, not a bool, so code reading it must compare text
        /// rather than test a boolean.
        /// </summary>
        [NotUpdatableField]
        public string FolderIsActive { get; set; }


        /// <summary>
        /// NbrEscalations is a non-nullable int, so an instance never filled from the view reports
        /// 0. DateLastEscalated and LastEscalationRuleId below are nullable.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int NbrEscalations { get; set; }

        [NotUpdatableField]
        public System.DateTime? DateLastEscalated { get; set; }

        [NotUpdatableField]
        public int? LastEscalationRuleId { get; set; }


        /// <summary>
        /// LastEscalationRule is a Required string even though the LastEscalationRuleId column
        /// above it may be null.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string LastEscalationRule { get; set; }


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
        /// Custom90 ends the ninety custom slots. No attribute limits their length, and adding a
        /// Custom91 would need the view to expose that column, or selects naming it would fail.
        /// </summary>
        [NotUpdatableField]
        public string Custom90 { get; set; }

        /// <summary>
        /// NotesDescription is Required and is the last mapped column. It is a separate column from
        /// Description above.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string NotesDescription { get; set; }


        #region not part of base

        /// <summary>
        /// Ignore keeps OrmLite from treating CustomValues as a column, so it is never selected
        /// from or written to the view. Nothing in this class sets it, so it stays null until other
        /// code assigns it.
        /// </summary>
        [NotUpdatableField]
        [Ignore]
        public string[] CustomValues { get; set; }

        #endregion
    }
}
