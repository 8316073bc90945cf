/*
 * Maps a department's subscription to an app: the payer, card fields, subscription and billing
 * dates and amounts, pricing and licence settings, promotion and client links, and audit columns.
 * Money values use decimal, which avoids binary floating-point rounding. The billing amounts are
 * nullable, while SubscriptionPrice and LicenseNbrUsers are required.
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
  /// Maps the dbo.DeptApps table through OrmLite.
  /// </summary>
  [Alias("DeptApps")]
  [Schema("dbo")]
  public class TableDeptApp : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Stored as DeptAppId and assigned by the database on insert.
    /// </summary>
    [Alias("DeptAppId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int DeptId { get; set; }

    public string AppCode { get; set; }

    [Required]
    public int PayerUserId { get; set; }

    public string CCNbr { get; set; }

    public string CCTypeCode { get; set; }

    public string CCExpireDate { get; set; }

    public string MgrPhone { get; set; }

    /// <summary>
    /// Both subscription dates are nullable, so code comparing them must handle either one being
    /// absent.
    /// </summary>
    public DateTime? DateSubBegin { get; set; }

    public DateTime? DateSubEnd { get; set; }

    public DateTime? DateLastBill { get; set; }

    public decimal? LastBillAmt { get; set; }

    public decimal? TotalBillAmt { get; set; }

    public string MarketingCode { get; set; }

    public string FileAttachmentPath { get; set; }

    public string SubCanceledBy { get; set; }

    public string IsBillingError { get; set; }

    public string IsBillingExempt { get; set; }

    public int? AffiliateId { get; set; }

    public string PricingPlan { get; set; }

    [Required]
    public int LicenseNbrUsers { get; set; }

    /// <summary>
    /// Non-nullable decimal, so if it is never set it is written as 0.
    /// </summary>
    [Required]
    public decimal SubscriptionPrice { get; set; }

    /// <summary>
    /// UpdateUserId, DateCreated and DateUpdated all carry DoNotCopyToRecordset. Only DateCreated
    /// also has Compute, which leaves it out of OrmLite's INSERT and UPDATE.
    /// </summary>
    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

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
  }
}
