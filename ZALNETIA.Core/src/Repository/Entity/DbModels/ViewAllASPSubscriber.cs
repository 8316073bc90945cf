/*
 * Maps rows of dbo.View_AllASPSubscribers. Each row carries subscription dates and billing
 * amounts, payer and department, card details, manager contact, pricing plan and licence count,
 * and postal address. Every property is marked NotUpdatableField. The class implements only
 * IDbEntity and has neither an Id property nor a PrimaryKey-marked member.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using ZALNETIA.Core.Repository.Entity.Attributes;
    using ZALNETIA.Core.Repository.Entity.Interfaces;
    using ServiceStack.DataAnnotations;
    using ServiceStack.OrmLite;
    
    [Schema("dbo")]
    [Alias("View_AllASPSubscribers")]
    public class ViewAllASPSubscriber : IDbEntity
    {
        [NotUpdatableField]
        [Required]
        public string AppCode { get; set; }

        [NotUpdatableField]
        public DateTime? DateSubBegin { get; set; }

        [NotUpdatableField]
        public DateTime? DateSubEnd { get; set; }

        /// <summary>
        /// TotalBillAmt and LastBillAmt are nullable decimals, so a missing amount reads as null,
        /// which is distinct from an amount of 0.
        /// </summary>
        [NotUpdatableField]
        public decimal? TotalBillAmt { get; set; }

        [NotUpdatableField]
        [Required]
        public string CompanyName { get; set; }

        [NotUpdatableField]
        public string State { get; set; }

        [NotUpdatableField]
        public string Country { get; set; }

        [NotUpdatableField]
        [Required]
        public int PayerUserId { get; set; }

        [NotUpdatableField]
        [Required]
        public int DeptId { get; set; }

        [NotUpdatableField]
        [Required]
        public string CCTypeCode { get; set; }

        [NotUpdatableField]
        [Required]
        public string MgrName { get; set; }

        [NotUpdatableField]
        [Required]
        public string MgrPhone { get; set; }

        [NotUpdatableField]
        [Required]
        public string MarketingCode { get; set; }

        /// <summary>
        /// DateLastBill is null on rows with no billing date, so any date arithmetic on it has to
        /// handle null first.
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateLastBill { get; set; }

        [NotUpdatableField]
        public decimal? LastBillAmt { get; set; }

        [NotUpdatableField]
        [Required]
        public string CCNbr { get; set; }

        [NotUpdatableField]
        [Required]
        public string CCExpireDate { get; set; }

        [NotUpdatableField]
        [Required]
        public string CCName { get; set; }

        [NotUpdatableField]
        public string SubCanceledBy { get; set; }

        [NotUpdatableField]
        public string IsBillingError { get; set; }

        [NotUpdatableField]
        public string IsBillingExempt { get; set; }

        /// <summary>
        /// AffiliateId is a nullable int, so a row with no affiliate reads as null rather than 0.
        /// </summary>
        [NotUpdatableField]
        public int? AffiliateId { get; set; }

        [NotUpdatableField]
        public string PricingPlan { get; set; }

        /// <summary>
        /// LicenseNbrUsers and SubscriptionPrice are non-nullable value types marked Required, so
        /// each row is expected to carry both.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int LicenseNbrUsers { get; set; }

        [NotUpdatableField]
        [Required]
        public decimal SubscriptionPrice { get; set; }

        [NotUpdatableField]
        public string ProductType { get; set; }

        [NotUpdatableField]
        public string PromotionCode { get; set; }

        /// <summary>
        /// PostalCode, the three address lines and City are optional strings. OrmLite matches
        /// result columns to properties by name, so their declaration order does not affect
        /// reading.
        /// </summary>
        [NotUpdatableField]
        public string PostalCode { get; set; }

        [NotUpdatableField]
        public string Address1 { get; set; }

        [NotUpdatableField]
        public string Address2 { get; set; }

        [NotUpdatableField]
        public string Address3 { get; set; }

        [NotUpdatableField]
        public string City { get; set; }
    }
}
