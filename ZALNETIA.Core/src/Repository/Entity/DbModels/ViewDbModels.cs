/*
 * Maps three ServiceStack OrmLite entities onto objects in the dbo schema, named by each class's
 * Alias attribute, so the repository layer can select rows from them. The properties are plain
 * columns; the attributes carry the rules. Schema and Alias set the queried object, PrimaryKey and
 * Alias pick the key column, Compute and Ignore shape the SQL OrmLite generates, and the project's
 * own NotUpdatableField and DoNotCopyToRecordset markers split columns into groups that other
 * repository code reads. In each class the split follows a pattern: columns that belong to the
 * row's own data are left unmarked, and columns that only come along as extra data are flagged
 * NotUpdatableField.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// Every property here except UserId, UpdateUserId, DateCreated and DateUpdated carries
    /// NotUpdatableField, so UserId and the audit columns are the only unflagged ones. There is no
    /// property named Id and no PrimaryKey attribute, so OrmLite's convention treats the first
    /// declared property, UserId, as the key; moving another property above it would change which
    /// column OrmLite uses for by-key lookups.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_Delegates")]
    public class ViewDelegate : IDbEntity, ICustomSpecificEntity
    {
        /// <summary>
        /// Keeps the first position on purpose, because OrmLite's fallback key rule takes the first
        /// property when no Id or PrimaryKey exists.
        /// </summary>
        [Required]
        public int UserId { get; set; }
        [NotUpdatableField]
        public string Password { get; set; }
        /// <summary>
        /// Required and NotUpdatableField are independent here: the column must hold a value, yet
        /// the property is still in the flagged group that other repository code treats apart from
        /// UserId and the audit columns.
        /// </summary>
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
        /// The Is-prefixed flags in this class are strings rather than bool, so callers compare
        /// text values; Required on this one means a missing value is not expected from the view.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string IsLoggedOn { get; set; }
        [NotUpdatableField]
        public string IsSecurityAdmin { get; set; }
        [NotUpdatableField]
        public string IsActive { get; set; }
        [NotUpdatableField]
        public DateTime? DateFirstLogon { get; set; }
        [NotUpdatableField]
        public DateTime? DateLastLogon { get; set; }
        /// <summary>
        /// A non-nullable int, unlike the optional DateFirstLogon and DateLastLogon next to it, so
        /// this count is expected to be present on every row.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int NbrTimesLogon { get; set; }
        /// <summary>
        /// Custom1 to Custom10 sit here, and Custom11 to Custom90 follow further down after the
        /// person and count columns; column mapping is by name, so this split in declaration order
        /// does not affect the SQL columns OrmLite selects.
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
        /// The three audit columns carry DoNotCopyToRecordset but not NotUpdatableField, which sets
        /// them apart from the flagged group while still excluding them from whatever copying the
        /// project's recordset code performs.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public Int32 UpdateUserId { get; set; }
        /// <summary>
        /// Compute tells OrmLite the database supplies this value, so it is left out of generated
        /// INSERT and UPDATE column lists and only read back on select.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Unlike DateCreated, this audit column has no Compute attribute, so OrmLite includes it
        /// in the column lists of any INSERT or UPDATE it generates for this type.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        [NotUpdatableField]
        public decimal? Discount { get; set; }
        /// <summary>
        /// The only column outside the audit trio that also has DoNotCopyToRecordset, and it is
        /// nullable, so rows without a value read back as null.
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
        /// A required department id on every row, alongside the optional PrimaryDeptId above; both
        /// are flagged NotUpdatableField.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int DeptId { get; set; }
        [NotUpdatableField]
        public string UserName { get; set; }
        /// <summary>
        /// Required, unlike FirstName, MI and LastName taken one by one, so code that needs a
        /// single display name can rely on this column being filled.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string PersonName { get; set; }
        /// <summary>
        /// This count is nullable like NbrVariables and the NbrNotes, NbrEvents and NbrFiles counts
        /// below, so a row may carry null rather than zero.
        /// </summary>
        [NotUpdatableField]
        public int? NbrAddresses { get; set; }
        [NotUpdatableField]
        public int? NbrVariables { get; set; }
        /// <summary>
        /// Continues the Custom series from Custom10; the numbered string columns run without gaps
        /// through Custom90.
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
        /// Nullable counts like NbrAddresses; callers that sum or compare them must handle null.
        /// </summary>
        [NotUpdatableField]
        public int? NbrNotes { get; set; }
        [NotUpdatableField]
        public int? NbrEvents { get; set; }
        [NotUpdatableField]
        public int? NbrFiles { get; set; }
        /// <summary>
        /// Ignore removes this array from OrmLite's column mapping, so no query reads or writes it;
        /// it stays null unless code outside the mapping fills it.
        /// </summary>
        [Ignore]
        [NotUpdatableField]
        public string[] CustomValues { get; set; }
    }

    /// <summary>
    /// Unlike ViewDelegate, this class declares an explicit key: Id is aliased to DeptAppId and
    /// marked PrimaryKey, which IHasId&lt;int&gt; needs as an int Id property. Only Id, UserName
    /// and PayerUserName carry NotUpdatableField; the rest are unflagged columns of the row's own
    /// data.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_DeptApps")]
    public class ViewDeptApp : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The Alias keeps the C# name Id, needed by IHasId&lt;int&gt;, while SQL uses DeptAppId;
        /// renaming either side breaks by-key queries.
        /// </summary>
        [NotUpdatableField]
        [Required]
        [Alias("DeptAppId")]
        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// Required ids and strings below mark columns expected to hold values on every row; the
        /// nullable dates and amounts further down may be null, for example before a first bill
        /// exists.
        /// </summary>
        [Required]
        public int DeptId { get; set; }
        [Required]
        public string AppCode { get; set; }
        [Required]
        public int PayerUserId { get; set; }
        [Required]
        public string CCNbr { get; set; }
        [Required]
        public string CCTypeCode { get; set; }
        [Required]
        public string CCExpireDate { get; set; }
        [Required]
        public string CCName { get; set; }
        [Required]
        public string MgrName { get; set; }
        [Required]
        public string MgrPhone { get; set; }
        public DateTime? DateSubBegin { get; set; }
        public DateTime? DateSubEnd { get; set; }
        public DateTime? DateLastBill { get; set; }
        public decimal? LastBillAmt { get; set; }
        public decimal? TotalBillAmt { get; set; }
        [Required]
        public string MarketingCode { get; set; }
        public string FileAttachmentPath { get; set; }
        public string SubCanceledBy { get; set; }
        public string IsBillingError { get; set; }
        public string IsBillingExempt { get; set; }
        public int? AffiliateId { get; set; }
        public string PricingPlan { get; set; }
        /// <summary>
        /// A non-nullable int; LicenseNbrUsersSign further down is a separate string column that
        /// OrmLite maps on its own.
        /// </summary>
        [Required]
        public int LicenseNbrUsers { get; set; }
        /// <summary>
        /// decimal, like the bill amounts, keeps monetary values exact instead of using floating
        /// point.
        /// </summary>
        [Required]
        public decimal SubscriptionPrice { get; set; }
        /// <summary>
        /// The same audit trio as in ViewDelegate: DoNotCopyToRecordset only, with Compute on
        /// DateCreated.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public Int32 UpdateUserId { get; set; }
        /// <summary>
        /// Computed by the database, so OrmLite leaves it out of INSERT and UPDATE statements and
        /// only reads it back.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required] 
        public DateTime DateCreated { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        public string ProductType { get; set; }
        public string PromotionCode { get; set; }
        public int? ClientId { get; set; }
        public string DbConnectionString { get; set; }
        public string IPAddress { get; set; }
        public string LicenseNbrUsersSign { get; set; }
        public string GlobalID { get; set; }
        /// <summary>
        /// Flagged like Id; these two name columns and Id are the only ones this class marks
        /// NotUpdatableField.
        /// </summary>
        [NotUpdatableField]
        public string UserName { get; set; }
        [NotUpdatableField]
        public string PayerUserName { get; set; }
    }

    /// <summary>
    /// The key is DeptBillingId, exposed as Id. The columns from DeptAppId through
    /// DateAffiliatePaid are unflagged, and every column from DeptId to the end repeats the shape
    /// of ViewDeptApp and carries NotUpdatableField, audit columns included.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_DeptBillings")]
    public class ViewDeptBilling : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Same aliasing as ViewDeptApp: C# Id, SQL DeptBillingId, with PrimaryKey so OrmLite uses
        /// it for by-key lookups.
        /// </summary>
        [NotUpdatableField]
        [Required]
        [Alias("DeptBillingId")]
        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// Links the billing row to a ViewDeptApp row by that class's key value; this class has no
        /// DeptAppId alias on its own Id, so the two ids are distinct columns.
        /// </summary>
        [Required]
        public int DeptAppId { get; set; }
        [Required]
        public string BillingType { get; set; }
        /// <summary>
        /// DateFrom and DateThru are both required; nothing in this class checks that DateFrom
        /// precedes DateThru.
        /// </summary>
        [Required]
        public DateTime DateFrom { get; set; }
        [Required]
        public DateTime DateThru { get; set; }
        [Required]
        public DateTime DateBilled { get; set; }
        [Required]
        public decimal BillAmt { get; set; }
        [Required]
        public string Comments { get; set; }
        /// <summary>
        /// A string flag like the Is-columns in the other classes, and nullable, so an unset value
        /// reads as null.
        /// </summary>
        public string IsProcessed { get; set; }
        public int? AffiliateId { get; set; }
        public decimal? AffiliateAmt { get; set; }
        public DateTime? DateAffiliatePaid { get; set; }
        /// <summary>
        /// Start of the flagged group: from here to the end every property carries
        /// NotUpdatableField.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int DeptId { get; set; }
        [NotUpdatableField]
        [Required]
        public string AppCode { get; set; }
        [NotUpdatableField]
        [Required]
        public int PayerUserId { get; set; }
        [NotUpdatableField]
        [Required]
        public string CCNbr { get; set; }
        [NotUpdatableField]
        [Required]
        public string CCTypeCode { get; set; }
        [NotUpdatableField]
        [Required]
        public string CCExpireDate { get; set; }
        [NotUpdatableField]
        [Required]
        public string CCName { get; set; }
        [NotUpdatableField]
        [Required]
        public string MgrName { get; set; }
        [NotUpdatableField]
        [Required]
        public string MgrPhone { get; set; }
        [NotUpdatableField]
        public DateTime? DateSubBegin { get; set; }
        [NotUpdatableField]
        public DateTime? DateSubEnd { get; set; }
        [NotUpdatableField]
        public DateTime? DateLastBill { get; set; }
        [NotUpdatableField]
        public decimal? LastBillAmt { get; set; }
        [NotUpdatableField]
        public decimal? TotalBillAmt { get; set; }
        [NotUpdatableField]
        [Required]
        public string MarketingCode { get; set; }
        [NotUpdatableField]
        public string FileAttachmentPath { get; set; }
        [NotUpdatableField]
        public string SubCanceledBy { get; set; }
        [NotUpdatableField]
        public string IsBillingError { get; set; }
        [NotUpdatableField]
        public string IsBillingExempt { get; set; }
        /// <summary>
        /// Kept under its mapped name; as a nullable int in the flagged group it needs no alias,
        /// since OrmLite matches it to the column of the same name.
        /// </summary>
        [NotUpdatableField]
        public int? Expr1 { get; set; }
        [NotUpdatableField]
        public string PricingPlan { get; set; }
        [NotUpdatableField]
        [Required]
        public int LicenseNbrUsers { get; set; }
        [NotUpdatableField]
        [Required]
        public decimal SubscriptionPrice { get; set; }
        /// <summary>
        /// Unlike the audit trio in the other two classes, these three also carry
        /// NotUpdatableField, so in this class the audit columns fall inside the flagged group.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public Int32 UpdateUserId { get; set; }
        /// <summary>
        /// Still marked Compute, so OrmLite omits it from generated INSERT and UPDATE column lists
        /// regardless of the other markers.
        /// </summary>
        [NotUpdatableField]
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        [NotUpdatableField]
        public string ProductType { get; set; }
        [NotUpdatableField]
        public string PromotionCode { get; set; }
        [NotUpdatableField]
        public int? ClientId { get; set; }
        [NotUpdatableField]
        public string DbConnectionString { get; set; }
        /// <summary>
        /// Last of the flagged columns; it has no counterpart to ViewDeptApp's LicenseNbrUsersSign,
        /// GlobalID, UserName or PayerUserName, so those values cannot be read through this class.
        /// </summary>
        [NotUpdatableField]
        public string IPAddress { get; set; }
    }
}
