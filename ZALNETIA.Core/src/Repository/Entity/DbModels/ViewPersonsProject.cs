/*
 * Maps rows of dbo.View_PersonsProjects onto an OrmLite data class that pairs project columns with
 * a person's contact, logon and profile columns. Unlike the other view classes, it implements
 * ICustomSpecificEntity instead of IHasId<int> and declares neither an Id property nor a
 * PrimaryKey, so it offers no single key for lookups by id. Every property is marked
 * NotUpdatableField. Ninety numbered CustomN text columns are mapped one by one, while the
 * CustomValues array is left out of the mapping by Ignore.
 */
#region Using directives

using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ServiceStack.DesignPatterns.Model;
using ZALNETIA.Core.Repository.Entity.Attributes;
using zenteRix.Models;
using ZALNETIA.Core.Repository.Entity.Interfaces;

#endregion

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
#region user classes
	
	/// <summary>
	/// Defines the Data Class for the View_PersonsProjects view
	/// </summary>
	[Schema("dbo")]
	[Alias("View_PersonsProjects")]
	public class ViewPersonsProject : IDbEntity, ICustomSpecificEntity
	{
		
		/// <summary>
		/// The first five columns describe the project side of each row: application code,
		/// department, project id, name and active flag.
		/// </summary>
		[NotUpdatableField]
		[Required]
		public string AppCode { get; set; }
				
		[NotUpdatableField]
		[Required]
		public int DeptId { get; set; }
				
		/// <summary>
		/// ProjId carries both NotUpdatableField and DoNotCopyToRecordset, which pairs the update
		/// mark with the copy mark on the same column.
		/// </summary>
		[NotUpdatableField]
		[DoNotCopyToRecordset]
		[Required]
		public int ProjId { get; set; }
				
		[NotUpdatableField]
		[Required]
		public string ProjName { get; set; }
				
		[NotUpdatableField]
		[Required]
		public string IsProjectActive { get; set; }
				
		/// <summary>
		/// UserId is a required int. Because the class declares no key, UserId together with ProjId
		/// are the columns that tell rows apart when a person appears in several projects.
		/// </summary>
		[NotUpdatableField]
		[Required]
		public int UserId { get; set; }
				
		[NotUpdatableField]
		public string Password { get; set; }
				
		/// <summary>
		/// FirstName and LastName are required, while MI is optional, so code that builds a display
		/// name should allow MI to be null.
		/// </summary>
		[NotUpdatableField]
		[Required]
		public string FirstName { get; set; }
				
		[NotUpdatableField]
		public string MI { get; set; }
				
		[NotUpdatableField]
		[Required]
		public string LastName { get; set; }
				
		/// <summary>
		/// All six phone and fax columns are optional strings with no format enforced by this type.
		/// </summary>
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
		/// IsLoggedOn, IsSecurityAdmin and IsActive are text flags rather than bools, so callers
		/// compare them as strings and must handle null.
		/// </summary>
		[NotUpdatableField]
		public string IsLoggedOn { get; set; }
				
		[NotUpdatableField]
		public string IsSecurityAdmin { get; set; }
				
		[NotUpdatableField]
		public string IsActive { get; set; }
				
		/// <summary>
		/// The first and last logon dates are nullable, so a person who has never logged on can be
		/// represented, while NbrTimesLogon below is a required int.
		/// </summary>
		[NotUpdatableField]
		public System.Nullable<System.DateTime> DateFirstLogon { get; set; }
				
		[NotUpdatableField]
		public System.Nullable<System.DateTime> DateLastLogon { get; set; }
				
		[NotUpdatableField]
		[Required]
		public int NbrTimesLogon { get; set; }
				
		/// <summary>
		/// Custom1 to Custom10 come before the other profile columns, and Custom11 to Custom90
		/// follow further down. Together they form ninety optional text columns.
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
				
		/// <summary>
		/// DateOfAnniv is a nullable DateTime, so a missing date reads as null rather than a
		/// default value.
		/// </summary>
		[NotUpdatableField]
		public System.Nullable<System.DateTime> DateOfAnniv { get; set; }
				
		[NotUpdatableField]
		public string IsSelected { get; set; }
				
		[NotUpdatableField]
		public string Comments { get; set; }
				
		/// <summary>
		/// TimeZoneCode is stored as text, and nothing in this type converts it or checks it.
		/// </summary>
		[NotUpdatableField]
		public string TimeZoneCode { get; set; }
				
		/// <summary>
		/// The three audit columns below carry NotUpdatableField, DoNotCopyToRecordset and Required
		/// together.
		/// </summary>
		[NotUpdatableField]
		[DoNotCopyToRecordset]
		[Required]
		public int UpdateUserId { get; set; }
				
		/// <summary>
		/// Compute keeps DateCreated out of OrmLite-generated INSERT and UPDATE statements, so its
		/// value always comes from the database.
		/// </summary>
		[NotUpdatableField]
		[DoNotCopyToRecordset]
		[ComputeAttribute]
		[Required]
		public System.DateTime DateCreated { get; set; }
				
		[NotUpdatableField]
		[DoNotCopyToRecordset]
		[Required]
		public System.DateTime DateUpdated { get; set; }
				
		/// <summary>
		/// Discount is a nullable decimal, so null and zero stay distinct values.
		/// </summary>
		[NotUpdatableField]
		public System.Nullable<decimal> Discount { get; set; }
				
		/// <summary>
		/// ImportId is the only nullable column here that is also marked DoNotCopyToRecordset.
		/// </summary>
		[NotUpdatableField]
		[DoNotCopyToRecordset]
		public System.Nullable<int> ImportId { get; set; }
				
		/// <summary>
		/// PrimaryDeptId is nullable and separate from the required DeptId above, so a row can name
		/// a department without a primary one.
		/// </summary>
		[NotUpdatableField]
		public System.Nullable<int> PrimaryDeptId { get; set; }
				
		/// <summary>
		/// LogonAttempts is a nullable int that is independent of NbrTimesLogon.
		/// </summary>
		[NotUpdatableField]
		public System.Nullable<int> LogonAttempts { get; set; }
				
		/// <summary>
		/// IsADAccount is a text flag like the others, and ADSearchValue and GlobalID below are
		/// optional strings.
		/// </summary>
		[NotUpdatableField]
		public string IsADAccount { get; set; }
				
		[NotUpdatableField]
		public string ADSearchValue { get; set; }
				
		[NotUpdatableField]
		public string GlobalID { get; set; }
				
		/// <summary>
		/// LastLogonAttempt is a DateTimeOffset, while the other logon dates are DateTime.
		/// Comparing them requires converting one type to the other.
		/// </summary>
		[NotUpdatableField]
		public System.Nullable<DateTimeOffset> LastLogonAttempt { get; set; }
				
		/// <summary>
		/// Custom11 onward continues the numbered custom columns from Custom10. Each one maps to a
		/// view column of the same name.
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
				
		/// <summary>
		/// Custom31 through Custom60 follow the same pattern: optional text and NotUpdatableField.
		/// </summary>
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
				
		/// <summary>
		/// Custom50 lies halfway through the ninety numbered columns.
		/// </summary>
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
				
		/// <summary>
		/// Custom71 through Custom90 complete the set. Adding a Custom91 would require a matching
		/// view column.
		/// </summary>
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
		/// Custom90 is the last numbered custom column mapped.
		/// </summary>
		[NotUpdatableField]
		public string Custom90 { get; set; }
						
		/// <summary>
		/// Ignore keeps CustomValues out of OrmLite's column mapping, so it is never read from or
		/// written to the view and holds only what code puts in it.
		/// </summary>
		[NotUpdatableField]
		[Ignore]
		public string[] CustomValues { get; set; }
			}
#endregion
}
