/*
 * Maps rows of the database view dbo.View_PersonApps to a ServiceStack OrmLite model. Each view
 * column is mapped by property name to a property here. Person details, logon counters, 90
 * free-text custom fields and the department and app code of each row are all carried flat on this
 * one class. Every property carries NotUpdatableField, and four of them also carry
 * DoNotCopyToRecordset. Only DateCreated is marked Compute, and only CustomValues is marked
 * Ignore.
 */
using System;
using ServiceStack.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System.ComponentModel.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// Schema and Alias together point OrmLite at dbo.View_PersonApps instead of a table named
    /// after the class, so every generated statement names that view.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_PersonApps")]
    public class ViewPersonApp : IDbEntity, ICustomSpecificEntity
    {
        /// <summary>
        /// No property is marked PrimaryKey and none is named Id, so OrmLite treats the first
        /// property, UserId, as the key; moving another property above it changes which column
        /// keyed lookups use. Required on an int can never fail DataAnnotations validation, because
        /// an int always has a value: a UserId of 0 passes.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int UserId { get; set; }
        /// <summary>
        /// Password has no Required, unlike FirstName, LastName and Email, so a null here passes
        /// DataAnnotations validation.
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
        /// IsLoggedOn, IsSecurityAdmin and IsActive are strings, not bools, so any test on them
        /// must compare text; a null column gives null, not false.
        /// </summary>
        [NotUpdatableField]
        public string IsLoggedOn { get; set; }
        [NotUpdatableField]
        public string IsSecurityAdmin { get; set; }
        [NotUpdatableField]
        public string IsActive { get; set; }
        /// <summary>
        /// Nullable DateTime lets a user with no recorded logon read back as null instead of a
        /// default date.
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateFirstLogon { get; set; }
        [NotUpdatableField]
        public DateTime? DateLastLogon { get; set; }
        /// <summary>
        /// NbrTimesLogon is a plain int, so Required cannot reject it here either; a NULL in this
        /// column has no null value to map to.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int NbrTimesLogon { get; set; }
        /// <summary>
        /// Custom1 to Custom10 sit here and Custom11 to Custom90 sit near the end of the class; all
        /// 90 are plain strings, with no attribute beyond NotUpdatableField.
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
        /// UpdateUserId is one of the four properties marked DoNotCopyToRecordset, with
        /// DateCreated, DateUpdated and ImportId.
        /// </summary>
        [NotUpdatableField, DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// Compute tells OrmLite the column is produced by the database, so it is read on select
        /// but left out of the columns OrmLite writes on insert and update. DateCreated is not
        /// nullable, so it needs a value in every row it maps.
        /// </summary>
        [Compute]
        [NotUpdatableField, DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// DateUpdated has no Compute, unlike DateCreated, so OrmLite still includes it in the
        /// columns it writes.
        /// </summary>
        [NotUpdatableField, DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        /// <summary>
        /// Discount is a nullable decimal, so a missing discount reads as null rather than 0.
        /// </summary>
        [NotUpdatableField]
        public decimal? Discount { get; set; }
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
        /// LastLogonAttempt is a DateTimeOffset rather than a DateTime like the other dates, so it
        /// keeps the UTC offset stored with the value; compare it with other DateTimeOffset values,
        /// not with DateCreated or DateUpdated directly.
        /// </summary>
        [NotUpdatableField]
        public DateTimeOffset? LastLogonAttempt { get; set; }
        /// <summary>
        /// DeptId and AppCode are both Required. DeptId is an int, so its Required check passes for
        /// any value, including 0, while AppCode fails validation when null.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int DeptId { get; set; }
        /// <summary>
        /// AppCode is a reference type, so this is the only Required in the lower block that
        /// DataAnnotations can reject, for example when AppCode is null.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string AppCode { get; set; }
        [NotUpdatableField]
        public string UserName { get; set; }
        /// <summary>
        /// Custom11 to Custom90 follow UserName rather than Custom10; column mapping goes by name,
        /// so their place in the class does not affect which column each one reads.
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
        /// Ignore makes OrmLite skip this property entirely: no column is read into it or written
        /// from it, so after a query it stays null unless a caller assigns it. It is not linked in
        /// this class to Custom1 to Custom90; changing an element of the array changes none of
        /// those properties.
        /// </summary>
        [Ignore]
        [NotUpdatableField]
        public string[] CustomValues { get; set; }
    }
}
