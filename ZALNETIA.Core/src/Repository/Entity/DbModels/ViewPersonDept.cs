/*
 * Maps rows of the dbo.View_PersonDepts view through ServiceStack OrmLite. Each row combines a
 * person's names, phones, e-mail, login counters, flags, 90 numbered custom text columns and
 * record counts with a DeptId. Almost every property carries the project's NotUpdatableField
 * marker. UpdateUserId, DateCreated, DateUpdated and DeptId are the only mapped properties without
 * it. CustomValues is the only property OrmLite leaves out of the column mapping.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// Schema and Alias point OrmLite at dbo.View_PersonDepts, so queries built from this type use
    /// the view's name rather than the class name.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_PersonDepts")]
    public class ViewPersonDept : IDbEntity, IIdentifiableEntity<int>, ICustomSpecificEntity
    {
        /// <summary>
        /// The property is called Id to satisfy IIdentifiableEntity&lt;int&gt;, but Alias binds it
        /// to the UserId column, so generated SQL filters and selects on UserId. PrimaryKey makes
        /// OrmLite use this column for lookups by id.
        /// </summary>
        [Alias("UserId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// Read from the view like every other mapped column, so a loaded entity carries whatever
        /// value the view exposes in Password.
        /// </summary>
        [NotUpdatableField]
        public string Password { get; set; }
        /// <summary>
        /// Required is set on only a few columns: FirstName, LastName, Email, IsLoggedOn,
        /// NbrTimesLogon, PersonName, DeptId and the audit fields. All other columns may be null.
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
        /// Flags such as IsLoggedOn, IsSecurityAdmin and IsActive are held as strings, not bool, so
        /// callers compare text values instead of testing true or false.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string IsLoggedOn { get; set; }
        [NotUpdatableField]
        public string IsSecurityAdmin { get; set; }
        [NotUpdatableField]
        public string IsActive { get; set; }
        /// <summary>
        /// Logon dates are nullable, so a row with a NULL in these columns still loads. The
        /// non-nullable NbrTimesLogon below has no such allowance.
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateFirstLogon { get; set; }
        [NotUpdatableField]
        public DateTime? DateLastLogon { get; set; }
        [Required]
        [NotUpdatableField]
        public int NbrTimesLogon { get; set; }
        /// <summary>
        /// Custom1 to Custom10 sit here and Custom11 to Custom90 further down, after NbrVariables.
        /// The mapping is by name, so declaration order does not affect which column each property
        /// reads.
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
        /// UpdateUserId and DateUpdated carry DoNotCopyToRecordset but not NotUpdatableField, which
        /// sets them apart from the person columns around them.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// Compute tells OrmLite this column's value comes from the database, so it is left out of
        /// generated INSERT and UPDATE statements and is only filled when a row is read.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        /// <summary>
        /// Discount is nullable decimal, so a NULL column reads as null rather than zero.
        /// </summary>
        [NotUpdatableField]
        public decimal? Discount { get; set; }
        /// <summary>
        /// ImportId is the one property that carries both DoNotCopyToRecordset and
        /// NotUpdatableField.
        /// </summary>
        [DoNotCopyToRecordset]
        [NotUpdatableField]
        public int? ImportId { get; set; }
        /// <summary>
        /// PrimaryDeptId is a separate nullable column from the required DeptId below, so a row's
        /// DeptId and PrimaryDeptId need not match.
        /// </summary>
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
        /// Unlike the other logon dates, which are DateTime?, this one is DateTimeOffset?, so it
        /// keeps the stored offset along with the time.
        /// </summary>
        [NotUpdatableField]
        public DateTimeOffset? LastLogonAttempt { get; set; }
        /// <summary>
        /// DeptId is required and, unlike the person columns, has no NotUpdatableField marker.
        /// </summary>
        [Required]
        public int DeptId { get; set; }
        [NotUpdatableField]
        public string UserName { get; set; }
        /// <summary>
        /// PersonName is required while UserName above it may be null.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string PersonName { get; set; }
        /// <summary>
        /// NbrAddresses and NbrVariables are nullable ints, so a NULL count reads as null rather
        /// than zero.
        /// </summary>
        [NotUpdatableField]
        public int? NbrAddresses { get; set; }
        [NotUpdatableField]
        public int? NbrVariables { get; set; }
        /// <summary>
        /// Custom11 to Custom90 continue the numbered custom text columns begun with Custom1 to
        /// Custom10. Each one maps to the column of the same name.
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
        /// NbrNotes, NbrEvents and NbrFiles are nullable counts like NbrAddresses, so a NULL reads
        /// as null, not zero.
        /// </summary>
        [NotUpdatableField]
        public int? NbrNotes { get; set; }
        [NotUpdatableField]
        public int? NbrEvents { get; set; }
        [NotUpdatableField]
        public int? NbrFiles { get; set; }
        /// <summary>
        /// Ignore keeps OrmLite from mapping this array to any column, so a loaded entity has it
        /// null. Nothing in this class fills it from Custom1 to Custom90.
        /// </summary>
        [Ignore]
        [NotUpdatableField]
        public string[] CustomValues { get; set; }
    }
}
