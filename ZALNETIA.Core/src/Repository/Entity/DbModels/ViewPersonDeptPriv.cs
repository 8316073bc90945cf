/*
 * Maps each row of the dbo.View_PersonDeptPrivs database view onto one flat class, using
 * ServiceStack OrmLite attributes, with one property per column. A row joins person profile, logon
 * and custom columns with department, project and count columns. No property has its own Alias, so
 * OrmLite matches each property to a view column by its exact name. Renaming a property, or the
 * column in the view, breaks that link unless an Alias is added. Every property carries the
 * project's NotUpdatableField attribute, and five also carry DoNotCopyToRecordset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Interfaces;

#pragma warning disable IDE1006 // Naming Styles
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using Common;
    using ServiceStack.DataAnnotations;
    using ServiceStack.OrmLite;
    using ZALNETIA.Core.Repository.Entity.Attributes;
    using RequiredAttribute = System.ComponentModel.DataAnnotations.RequiredAttribute;

    #region Tables

    /// <summary>
    /// Schema and Alias point OrmLite at dbo.View_PersonDeptPrivs instead of a table named after
    /// the class, so reads built from this type select from that view.
    /// </summary>
    [Schema("dbo")]
	[Alias("View_PersonDeptPrivs")]
    public class ViewPersonDeptPriv : IDbEntity, ICustomSpecificEntity
    {
        /// <summary>
        /// Required on a non-nullable int can never fail validation, because an int is never null;
        /// a default 0 passes. The same holds for NbrTimesLogon, UpdateUserId, DeptId and ProjId,
        /// and for the non-nullable DateCreated and DateUpdated.
        /// </summary>
        [Required]
		[NotUpdatableField]
        public int UserId { get; set; }

        [NotUpdatableField]
        public string Password { get; set; }

        /// <summary>
        /// DataAnnotations Required rejects null, empty and whitespace-only strings, so only a
        /// non-blank FirstName passes validation. LastName and Email follow the same rule; the
        /// other string columns accept null.
        /// </summary>
        [Required]
		[NotUpdatableField]
        public string FirstName { get; set; }

        [NotUpdatableField]
        public string MI { get; set; }

        [Required]
		[NotUpdatableField]
        public string LastName { get; set; }

        [NotUpdatableField]
        public string HomePhone { get; set; }

        [NotUpdatableField]
        public string WorkPhone { get; set; }

        [NotUpdatableField]
        public string CellPhone { get; set; }

        [NotUpdatableField]
        public string OtherPhone { get; set; }

        [NotUpdatableField]
        public string Pager { get; set; }

        [NotUpdatableField]
        public string Fax { get; set; }

        [NotUpdatableField]
        public string Title { get; set; }

        [NotUpdatableField]
        public string CompanyName { get; set; }

        [NotUpdatableField]
        public string Grouping { get; set; }

        [NotUpdatableField]
        public string SubGrouping { get; set; }

        [Required]
		[NotUpdatableField]
        public string Email { get; set; }

        [NotUpdatableField]
        public string Email2 { get; set; }

        [NotUpdatableField]
        public string WebSite { get; set; }

        [NotUpdatableField]
        public string WebSite2 { get; set; }

        /// <summary>
        /// IsLoggedOn, IsSecurityAdmin and IsActive are strings, not booleans, so callers must
        /// compare them with the exact text the view returns rather than test them as true or
        /// false.
        /// </summary>
        [NotUpdatableField]
        public string IsLoggedOn { get; set; }

        [NotUpdatableField]
        public string IsSecurityAdmin { get; set; }

        [NotUpdatableField]
        public string IsActive { get; set; }

        /// <summary>
        /// Nullable, so a NULL from the view maps to null instead of needing a date; DateLastLogon
        /// and DateOfAnniv behave the same way.
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateFirstLogon { get; set; }

        [NotUpdatableField]
        public DateTime? DateLastLogon { get; set; }

        [Required]
		[NotUpdatableField]
        public int NbrTimesLogon { get; set; }

        /// <summary>
        /// Custom1 to Custom10 sit among the profile columns, while Custom11 to Custom90 come at
        /// the end of the class; all ninety are plain strings matched by name.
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
        public string Newsletters { get; set; }

        [NotUpdatableField]
        public string ContactPerson { get; set; }

        [NotUpdatableField]
        public string SpouseName { get; set; }

        [NotUpdatableField]
        public DateTime? DateOfAnniv { get; set; }

        [NotUpdatableField]
        public string IsSelected { get; set; }

        [NotUpdatableField]
        public string Comments { get; set; }

        [NotUpdatableField]
        public string TimeZoneCode { get; set; }

        /// <summary>
        /// UpdateUserId, DateCreated, DateUpdated, ImportId and ProjId are the five properties
        /// marked DoNotCopyToRecordset.
        /// </summary>
        [Required]
		[NotUpdatableField]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// Compute tells OrmLite the column is computed by the database. It is read on select but
        /// left out of the column lists OrmLite builds for INSERT and UPDATE.
        /// </summary>
        [Compute]
        [Required]
		[NotUpdatableField]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Unlike DateCreated, this property has no Compute mark, so OrmLite treats it as an
        /// ordinary column when it builds write statements.
        /// </summary>
        [Required]
		[NotUpdatableField]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }

        [NotUpdatableField]
        public decimal? Discount { get; set; }

        /// <summary>
        /// Nullable and marked DoNotCopyToRecordset, so a row with no import value maps to null
        /// here.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }

        [NotUpdatableField]
        public int? PrimaryDeptId { get; set; }

        [NotUpdatableField]
        public int? LogonAttempts { get; set; }

        [NotUpdatableField]
        public string IsADAccount { get; set; }

        [NotUpdatableField]
        public string ADSearchValue { get; set; }

        [NotUpdatableField]
        public string GlobalID { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the offset stored with the last attempt, while the DateTime logon
        /// dates above carry no offset.
        /// </summary>
        [NotUpdatableField]
        public DateTimeOffset? LastLogonAttempt { get; set; }

        [Required]
		[NotUpdatableField]
        public int DeptId { get; set; }

        [Required]
		[NotUpdatableField]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }

        /// <summary>
        /// CanRead is text like the Is columns above, so it must be compared as a string.
        /// </summary>
        [NotUpdatableField]
        public string CanRead { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }

        /// <summary>
        /// These counts are nullable, so a NULL from the view stays null rather than reading as 0.
        /// Code that sums or compares them must handle null separately from zero.
        /// </summary>
        [NotUpdatableField]
        public int? NbrAddresses { get; set; }

        [NotUpdatableField]
        public int? NbrVariables { get; set; }

        [NotUpdatableField]
        public int? NbrNotes { get; set; }

        [NotUpdatableField]
        public int? NbrEvents { get; set; }

        [NotUpdatableField]
        public int? NbrFiles { get; set; }

		/// <summary>
		/// Custom11 to Custom90 continue the numbered custom columns. Each needs a matching column
		/// of the same name in the view for OrmLite to fill it.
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
        /// Ignore keeps OrmLite from mapping this array to any column, so a query leaves it null.
        /// Nothing in this class copies Custom1 to Custom90 into it, so any values it holds are set
        /// in code after loading.
        /// </summary>
        [Ignore]
		[NotUpdatableField]
        public string[] CustomValues { get; set; }
    }


    #endregion
}
#pragma warning restore IDE1006 // Naming Styles
