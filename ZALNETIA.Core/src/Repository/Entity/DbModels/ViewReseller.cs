/*
 * Maps each row of the dbo.View_Resellers view to a plain object through ServiceStack OrmLite. A
 * read returns reseller users with contact details, logon counters, department ids and ninety
 * free-form custom columns. The class has no behaviour of its own, so all of its meaning comes
 * from the attributes on the class and its properties. NotUpdatableField is on every property. A
 * smaller group also carries DoNotCopyToRecordset, and one array property is left out of the
 * column mapping entirely.
 */
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// Schema and Alias together make OrmLite address dbo.View_Resellers instead of a table named
    /// after the class. Renaming the class leaves the SQL name unchanged, but changing either
    /// attribute points every query at a different object.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_Resellers")]
    public class ViewReseller : IDbEntity, ICustomSpecificEntity
    {
        /// <summary>
        /// There is no Id property and no PrimaryKey attribute, so OrmLite's convention treats the
        /// first declared property as the key. UserId must stay first for key-based lookups to keep
        /// working. It is a non-nullable int, so it holds 0 when unset.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int UserId { get; set; }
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
        /// IsLoggedOn, IsSecurityAdmin and IsActive are strings, not bools. Any test of them is a
        /// comparison of the stored text rather than a boolean check, and OrmLite does no flag
        /// conversion here.
        /// </summary>
        [NotUpdatableField]
        public string IsLoggedOn { get; set; }
        [NotUpdatableField]
        public string IsSecurityAdmin { get; set; }
        [NotUpdatableField]
        public string IsActive { get; set; }
        /// <summary>
        /// Both logon dates are nullable, so a missing value reads back as null rather than
        /// DateTime.MinValue. NbrTimesLogon below is a non-nullable int and defaults to 0 instead.
        /// </summary>
        [NotUpdatableField]
        public System.DateTime ? DateFirstLogon { get; set; }
        [NotUpdatableField]
        public System.DateTime ? DateLastLogon { get; set; }
        [NotUpdatableField]
        [Required]
        public int NbrTimesLogon { get; set; }
        /// <summary>
        /// Custom1 through Custom90 are ninety separately mapped string columns. They appear in two
        /// runs, Custom1 to Custom10 and Custom11 to Custom90, with other fields in between. Each
        /// property name doubles as its column name because none has an Alias, so a new custom
        /// column in the view needs a property with the same name.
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
        public System.DateTime ? DateOfAnniv { get; set; }
        [NotUpdatableField]
        public string IsSelected { get; set; }
        [NotUpdatableField]
        public string Comments { get; set; }
        [NotUpdatableField]
        public string TimeZoneCode { get; set; }
        /// <summary>
        /// UpdateUserId, DateCreated, DateUpdated and ImportId are exactly the four properties that
        /// also carry DoNotCopyToRecordset. Anything driven by that attribute skips these four
        /// while they are still read from the view.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// Compute tells OrmLite that the database produces this value. It is left out of the
        /// INSERT and UPDATE statements OrmLite generates but is still filled on select.
        /// </summary>
        [Compute]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public System.DateTime DateCreated { get; set; }
        /// <summary>
        /// Unlike DateCreated, DateUpdated has no Compute, so OrmLite would include it in writes it
        /// generates. As a non-nullable DateTime it holds DateTime.MinValue until set.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public System.DateTime DateUpdated { get; set; }
        /// <summary>
        /// Discount is a nullable decimal, so an absent discount stays null instead of reading as
        /// 0. This keeps "no discount" distinct from a zero discount.
        /// </summary>
        [NotUpdatableField]
        public decimal ? Discount { get; set; }
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int ? ImportId { get; set; }
        [NotUpdatableField]
        public int ? PrimaryDeptId { get; set; }
        [NotUpdatableField]
        public int ? LogonAttempts { get; set; }
        [NotUpdatableField]
        public string IsADAccount { get; set; }
        [NotUpdatableField]
        public string ADSearchValue { get; set; }
        [NotUpdatableField]
        public string GlobalID { get; set; }
        /// <summary>
        /// LastLogonAttempt is a DateTimeOffset? while the other timestamps are DateTime?, so it
        /// carries its own UTC offset. Comparing it with the logon dates above needs a conversion
        /// first.
        /// </summary>
        [NotUpdatableField]
        public System.DateTimeOffset ? LastLogonAttempt { get; set; }
        /// <summary>
        /// DeptId is required and non-nullable, while PrimaryDeptId above is nullable. DeptId
        /// therefore always holds an int, 0 if unset, even when PrimaryDeptId is null.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int DeptId { get; set; }
        [NotUpdatableField]
        public string UserName { get; set; }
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
        /// Ignore keeps CustomValues out of OrmLite's column mapping, making it the only property
        /// with no column behind it. No query fills it, so objects read from the view have it null
        /// until code assigns it.
        /// </summary>
        [Ignore]
        [NotUpdatableField]
        public string[] CustomValues { get; set; }
    }
}
