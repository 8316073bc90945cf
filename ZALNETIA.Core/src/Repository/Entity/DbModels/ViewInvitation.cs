/*
 * Maps each row of the dbo.View_Invitations view onto one flat ViewInvitation object through
 * ServiceStack OrmLite, one property per column. All but four properties carry NotUpdatableField;
 * only UserId, UpdateUserId, DateCreated and DateUpdated lack it. UpdateUserId, DateCreated,
 * DateUpdated and ImportId also carry DoNotCopyToRecordset, and DateCreated is further marked
 * Compute. The view exposes ninety string columns, Custom1 to Custom90, split into two runs around
 * the other contact columns, while CustomValues is an array that OrmLite never maps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// Schema and Alias bind the class to dbo.View_Invitations, so renaming the class or moving its
    /// namespace leaves the SQL target unchanged; the class declares no methods, only column
    /// properties.
    /// </summary>
    [Schema("dbo"), Alias("View_Invitations")]
    public class ViewInvitation:IDbEntity,ICustomSpecificEntity
    {
		/// <summary>
		/// UserId has no PrimaryKey attribute and the class has no Id property, so OrmLite falls
		/// back to the first declared property as the key; moving UserId down the list changes
		/// which column key-based calls use. It is one of only four properties without
		/// NotUpdatableField.
		/// </summary>
		[Required]
		public int UserId { get; set; }

		/// <summary>
		/// Password, like almost every column below, carries NotUpdatableField, a marker from the
		/// project's own attribute namespace, so its effect lives wherever the repository reads
		/// that attribute.
		/// </summary>
		[NotUpdatableField]
		public string Password { get; set; }

		[NotUpdatableField]
		[Required]
		public string FirstName { get; set; }

		[NotUpdatableField]
		public string MI { get; set; }

		[NotUpdatableField]
		[Required]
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

		[NotUpdatableField]
		[Required]
		public string Email { get; set; }

		[NotUpdatableField]
		public string Email2 { get; set; }

		[NotUpdatableField]
		public string WebSite { get; set; }

		[NotUpdatableField]
		public string WebSite2 { get; set; }

		/// <summary>
		/// IsLoggedOn, IsSecurityAdmin, IsActive and the other Is* flags are typed string, not
		/// bool, so they hold the view's text as is and comparisons must match that text;
		/// IsLoggedOn is also marked Required.
		/// </summary>
		[NotUpdatableField]
		[Required]
		public string IsLoggedOn { get; set; }

		[NotUpdatableField]
		public string IsSecurityAdmin { get; set; }

		[NotUpdatableField]
		public string IsActive { get; set; }

		/// <summary>
		/// The logon dates are DateTime?, so a NULL column reads back as null rather than
		/// DateTime.MinValue.
		/// </summary>
		[NotUpdatableField]
		public DateTime? DateFirstLogon { get; set; }

		[NotUpdatableField]
		public DateTime? DateLastLogon { get; set; }

		/// <summary>
		/// NbrTimesLogon is a non-nullable int, so an object built in code without setting it holds
		/// 0.
		/// </summary>
		[NotUpdatableField]
		[Required]
		public int NbrTimesLogon { get; set; }

		/// <summary>
		/// Custom1 to Custom10 are the first run of free-text custom columns; the numbering resumes
		/// at Custom11 further down, after the department and name columns.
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
		/// UpdateUserId, DateCreated and DateUpdated carry DoNotCopyToRecordset and, unlike nearly
		/// every other column, no NotUpdatableField.
		/// </summary>
		[DoNotCopyToRecordset]
		[Required]
		public int UpdateUserId { get; set; }

		/// <summary>
		/// Compute tells OrmLite the value comes from the database, so DateCreated is left out of
		/// INSERT and UPDATE statements and only read back; as a non-nullable DateTime it is
		/// DateTime.MinValue until loaded.
		/// </summary>
		[Compute, DoNotCopyToRecordset, Required]
		public DateTime DateCreated { get; set; }

		[DoNotCopyToRecordset, Required]
		public DateTime DateUpdated { get; set; }

		/// <summary>
		/// Discount is decimal?, so a NULL discount stays distinct from a discount of zero.
		/// </summary>
		[NotUpdatableField]
		public decimal? Discount { get; set; }

		/// <summary>
		/// ImportId is the only nullable column here that also carries DoNotCopyToRecordset.
		/// </summary>
		[NotUpdatableField, DoNotCopyToRecordset]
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
		/// DeptId is declared Required and non-nullable, unlike PrimaryDeptId above, which is int?
		/// and may read back as null.
		/// </summary>
		[NotUpdatableField]
		[Required]
		public int DeptId { get; set; }

		[NotUpdatableField]
		public string UserName { get; set; }

		[NotUpdatableField]
		[Required]
		public string PersonName { get; set; }

		/// <summary>
		/// These Nbr* counts, and NbrNotes, NbrEvents and NbrFiles below, are int?, so a NULL count
		/// reads as null rather than 0.
		/// </summary>
		[NotUpdatableField]
		public int? NbrAddresses { get; set; }

		[NotUpdatableField]
		public int? NbrVariables { get; set; }

		/// <summary>
		/// Custom11 to Custom90 continue the custom columns; with Custom1 to Custom10 they make
		/// ninety in all, each a string mapped by its own name.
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

		[NotUpdatableField]
		public int? NbrNotes { get; set; }

		[NotUpdatableField]
		public int? NbrEvents { get; set; }

		[NotUpdatableField]
		public int? NbrFiles { get; set; }

		/// <summary>
		/// Ignore keeps CustomValues out of every OrmLite read and write, so it is never filled
		/// from the view and anything stored in it exists only on the object.
		/// </summary>
		[Ignore]
        [NotUpdatableField]
		public string[] CustomValues { get; set; }


	}
}
