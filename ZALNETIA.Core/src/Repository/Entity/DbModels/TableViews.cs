/*
 * Maps database views in the dbo schema onto classes that ServiceStack OrmLite can read, with
 * [Alias] on each class naming its view and [Alias] on an Id property naming the view's real key
 * column. Several classes repeat the columns of a table class such as TableWorkHour or
 * TableWorkflow, and add looked-up columns such as UserName that carry [NotUpdatableField].
 * Classes with an int key implement IHasId<int> and IIdentifiableEntity<int>, while ViewTrial, the
 * two logon views and the timesheet view have no int key and implement only IDbEntity. The
 * RequiredAttribute alias makes every [Required] here the System.ComponentModel.DataAnnotations
 * attribute.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using RequiredAttribute = System.ComponentModel.DataAnnotations.RequiredAttribute;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// ViewTrial declares no primary key, and each of its properties carries [NotUpdatableField];
    /// value-type columns marked [Required] are non-nullable, while most dates and amounts further
    /// down use nullable types.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_Trials")]
    public class ViewTrial : IDbEntity
    {
        /// <summary>
        /// Email and Password, unlike the company and department columns after them, are not marked
        /// [Required].
        /// </summary>
        [NotUpdatableField]
        public string Email { get; set; }

        [NotUpdatableField]
        public string Password { get; set; }

        [NotUpdatableField]
        [Required]
        public string CompanyName { get; set; }

        /// <summary>
        /// CompanyId, DeptAppId and DeptId are plain int, so they cannot hold null on the object
        /// the way AffiliateId and ClientId can.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int CompanyId { get; set; }

        [NotUpdatableField]
        [Required]
        public string DeptName { get; set; }

        [NotUpdatableField]
        [Required]
        public int DeptAppId { get; set; }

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

        /// <summary>
        /// CCExpireDate is a string rather than a DateTime, so the view's value is kept as text and
        /// any date parsing falls to whoever reads it.
        /// </summary>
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

        /// <summary>
        /// The billing dates and amounts that follow are nullable, so a row with NULL in these
        /// columns yields null instead of DateTime.MinValue or 0.
        /// </summary>
        [NotUpdatableField]
        public System.DateTime? DateSubBegin { get; set; }

        [NotUpdatableField]
        public System.DateTime? DateSubEnd { get; set; }

        [NotUpdatableField]
        public System.DateTime? DateLastBill { get; set; }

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

        /// <summary>
        /// IsBillingError and IsBillingExempt are strings, not bool, and this class sets out no
        /// allowed values for them; the same holds for the other Is-prefixed flags in this file.
        /// </summary>
        [NotUpdatableField]
        public string IsBillingError { get; set; }

        [NotUpdatableField]
        public string IsBillingExempt { get; set; }

        [NotUpdatableField]
        public int? AffiliateId { get; set; }

        [NotUpdatableField]
        public string PricingPlan { get; set; }

        /// <summary>
        /// LicenseNbrUsers is a required int, while LicenseNbrUsersSign further down is a separate
        /// string column.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int LicenseNbrUsers { get; set; }

        [NotUpdatableField]
        [Required]
        public decimal SubscriptionPrice { get; set; }

        /// <summary>
        /// UpdateUserId, DateCreated and DateUpdated carry [DoNotCopyToRecordset] here and in each
        /// class of this file that has them, as does ProjId in every class that has it.
        /// </summary>
        [NotUpdatableField]
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// OrmLite's [Compute] marks DateCreated as a column the database supplies, so it is read
        /// back but left out of insert and update statements.
        /// </summary>
        [Compute]
        [NotUpdatableField]
        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateCreated { get; set; }

        [NotUpdatableField]
        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateUpdated { get; set; }

        [NotUpdatableField]
        public string ProductType { get; set; }

        [NotUpdatableField]
        public string PromotionCode { get; set; }

        [NotUpdatableField]
        public int? ClientId { get; set; }

        [NotUpdatableField]
        public string DbConnectionString { get; set; }

        [NotUpdatableField]
        public string IPAddress { get; set; }

        [NotUpdatableField]
        public string LicenseNbrUsersSign { get; set; }

        [NotUpdatableField]
        public string GlobalID { get; set; }
    }


    /// <summary>
    /// User logon information as of the NOW() time of day but for the past 7 days (not including today).
    /// </summary>
    [Schema("dbo")]
    [Alias("View_UserLogonsPast7Days")]
    public class ViewUserLogonsPast7Day : IDbEntity
    {
        [NotUpdatableField]
        [Required]
        public string AppCode { get; set; }

        /// <summary>
        /// DateLogon is typed as string here, whereas ViewUserLogonsToday maps the same column name
        /// as a nullable DateTime; apart from that the two logon classes share the same columns.
        /// </summary>
        [NotUpdatableField]
        public string DateLogon { get; set; }

        [NotUpdatableField]
        [Required]
        public string CompanyName { get; set; }

        [NotUpdatableField]
        [Required]
        public string UserName { get; set; }

        /// <summary>
        /// TotalNbrLogons is a required int, while NbrLogonsThisDay is nullable, so a row with NULL
        /// in that column reads as null rather than 0.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int TotalNbrLogons { get; set; }

        [NotUpdatableField]
        public int? NbrLogonsThisDay { get; set; }
    }


    /// <summary>
    /// User logon information as of the NOW() time of day.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_UserLogonsToday")]
    public class ViewUserLogonsToday : IDbEntity
    {
        [NotUpdatableField]
        [Required]
        public string AppCode { get; set; }

        /// <summary>
        /// DateLogon is a nullable DateTime here, unlike the string of the past-7-days view.
        /// </summary>
        [NotUpdatableField]
        public System.DateTime? DateLogon { get; set; }

        [NotUpdatableField]
        [Required]
        public string CompanyName { get; set; }

        [NotUpdatableField]
        [Required]
        public string UserName { get; set; }

        [NotUpdatableField]
        [Required]
        public int TotalNbrLogons { get; set; }

        [NotUpdatableField]
        public int? NbrLogonsThisDay { get; set; }
    }


    /// <summary>
    /// Defines each user's default values for report parameters and values contained in the validation tables. 
    /// </summary>
    [Schema("dbo")]
    [Alias("View_UserRptParams")]
    public class ViewUserRptParam : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// RptName, Id and UserName carry [NotUpdatableField], while the report parameter columns
        /// between them do not.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string RptName { get; set; }

        /// <summary>
        /// Id maps to the UserRptParamId column and is the primary key that IHasId&lt;int&gt;
        /// exposes; unlike the table classes it has no [AutoIncrement].
        /// </summary>
        [Alias("UserRptParamId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public int RptId { get; set; }

        /// <summary>
        /// ProjId is a required int here and carries [DoNotCopyToRecordset] like the audit columns.
        /// </summary>
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }

        [Required]
        public int UserId { get; set; }

        [Required]
        public string Title { get; set; }

        [Required]
        public int CreateUserId { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }

        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateCreated { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateUpdated { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }
    }


    /// <summary>
    /// Code and description values stored in the contained validation tables.
    /// These tables are the major control mechanism within the system.
    /// </summary>
    [Schema("dbo")]
    [Cacheable("Validations")]
    [Alias("View_Validations")]
    public class ViewValidation : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id maps to the ValidationId column and is the view's primary key.
        /// </summary>
        [Alias("ValidationId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public string AppCode { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }

        /// <summary>
        /// ValidationType, Code and Description are required strings, while Grouping1, Grouping2,
        /// IsNonStandard and Description2 carry no attributes at all.
        /// </summary>
        [Required]
        public string ValidationType { get; set; }

        [Required]
        public string Code { get; set; }

        [Required]
        public string Description { get; set; }

        public string Grouping1 { get; set; }

        public string Grouping2 { get; set; }

        [Required]
        public int SortOrder { get; set; }

        /// <summary>
        /// IsActive is a required string flag, not a bool.
        /// </summary>
        [Required]
        public string IsActive { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }

        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateCreated { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateUpdated { get; set; }

        public string IsNonStandard { get; set; }

        public string Description2 { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }

        /// <summary>
        /// NbrFiles and NbrNotes carry [NotUpdatableField] and are non-nullable ints.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int NbrFiles { get; set; }

        [NotUpdatableField]
        [Required]
        public int NbrNotes { get; set; }
    }


    /// <summary>
    /// Defines each legal status along with the next allowable status along with the form that needs to be displayed to show the proper controls
    /// available for the defined allowable status transition.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_Workflows")]
    public class ViewWorkflow : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Holds the same columns as TableWorkflow, with Id aliased to WorkflowId but without
        /// [AutoIncrement], plus a UserName column marked [NotUpdatableField].
        /// </summary>
        [Alias("WorkflowId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public string FormName { get; set; }

        [DoNotCopyToRecordset]  // A valid ProjId === 0 but NULLs are not allowed -- backwards compatibility
        public int? ProjId { get; set; }

        /// <summary>
        /// Status and StatusTransition are both required strings, and IsAllowed beside them is also
        /// a string rather than a bool.
        /// </summary>
        [Required]
        public string Status { get; set; }

        [Required]
        public string StatusTransition { get; set; }

        [Required]
        public string IsAllowed { get; set; }

        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateCreated { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateUpdated { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// AssigneeUserId and StatusTemporalTransition are optional and carry no attributes.
        /// </summary>
        public int? AssigneeUserId { get; set; }

        public string StatusTemporalTransition { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }
    }


    /// <summary>
    /// Defines the actual hours the user worked on a particular task along with the user's defined
    /// hourly billing rate to calculate the true hourly costs of the respective tasks/releases
    /// along with the releases.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_WorkHours")]
    public class ViewWorkHour : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Repeats the TableWorkHour columns, with Id aliased to WorkHoursId, and adds ProjPlanId
        /// through TeamMember, each marked [NotUpdatableField].
        /// </summary>
        [Alias("WorkHoursId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// FKId and EntityCode are both required; this class does not say which table FKId points
        /// to.
        /// </summary>
        [Required]
        public int FKId { get; set; }

        [Required]
        public string EntityCode { get; set; }

        /// <summary>
        /// HrsWorked is a decimal, so part hours such as 1.5 fit.
        /// </summary>
        [Required]
        public decimal HrsWorked { get; set; }

        [Required]
        public System.DateTime DateWorked { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public System.DateTime DateUpdated { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }

        public string Description { get; set; }

        [Required]
        public int UserId { get; set; }

        [NotUpdatableField]
        public int? ProjPlanId { get; set; }

        [NotUpdatableField]
        public string ProjPlanName { get; set; }

        [NotUpdatableField]
        public string Title { get; set; }

        /// <summary>
        /// ProjId here is a nullable int, unlike the required int ProjId of ViewUserRptParam and
        /// ViewValidation, and it still carries [DoNotCopyToRecordset].
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ProjId { get; set; }

        [NotUpdatableField]
        public string IsActive { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }

        [NotUpdatableField]
        public string TeamMember { get; set; }
    }


    /// <summary>
    /// Defines the actual hours the user worked on a particular task along with the user's defined
    /// hourly billing rate to calculate the true hourly costs of the respective tasks/releases
    /// along with the releases.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_WorkHours_TimeSheets")]
    public class ViewWorkHoursTimeSheet : IDbEntity
    {
        /// <summary>
        /// WeekOf and MonthOf are nullable, while DateWorked below is required and non-nullable.
        /// </summary>
        [NotUpdatableField]
        public System.DateTime? WeekOf { get; set; }

        [NotUpdatableField]
        public System.DateTime? MonthOf { get; set; }

        [Required]
        [NotUpdatableField]
        public System.DateTime DateWorked { get; set; }

        [NotUpdatableField]
        public string WorkedBy { get; set; }

        [NotUpdatableField]
        public string EntityCode { get; set; }

        [NotUpdatableField]
        public string Task { get; set; }

        [NotUpdatableField]
        [Required]
        public decimal HrsWorked { get; set; }

        [NotUpdatableField]
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }

        [NotUpdatableField]
        [Required]
        public int DeptId { get; set; }

        /// <summary>
        /// Id here is a string with no [PrimaryKey], and the class does not implement
        /// IHasId&lt;int&gt;.
        /// </summary>
        [NotUpdatableField]
        public string Id { get; set; }
    }


    /// <summary>
    /// Defines the total estimated hours for an item along with total actual hours for an item
    /// and calculates the variance (in hours and percent).
    /// </summary>
    [Schema("dbo")]
    [Alias("View_WorkHoursStatsByReleases")]
    public class ViewWorkHoursStatsByRelease : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id maps to the ReleaseId column and is the view's primary key.
        /// </summary>
        [Alias("ReleaseId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }

        [NotUpdatableField]
        [Required]
        public string Area { get; set; }

        [NotUpdatableField]
        [Required]
        public string Item { get; set; }

        /// <summary>
        /// EstHrs, ActHrs and Variance are nullable decimals, so any of them can be null on a row.
        /// </summary>
        [NotUpdatableField]
        public decimal? EstHrs { get; set; }

        [NotUpdatableField]
        public decimal? ActHrs { get; set; }

        [NotUpdatableField]
        public decimal? Variance { get; set; }

        /// <summary>
        /// PctVariance is a required int and holds whole numbers only, for example 25, whereas
        /// Variance is a decimal that can hold fractions.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int PctVariance { get; set; }
    }
}
