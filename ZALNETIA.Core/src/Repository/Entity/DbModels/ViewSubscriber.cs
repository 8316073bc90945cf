/*
 * Maps rows of dbo.View_Subscribers through ServiceStack OrmLite: each row joins a subscriber's
 * login email, company, department and app code with payer, card, manager, subscription period,
 * billing totals, pricing and licence details, plus client, connection and address settings. Every
 * property carries NotUpdatableField. No property is marked PrimaryKey and the class implements no
 * IHasId, so OrmLite has no declared key to load or update a single row by.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_Subscribers")]
    public class ViewSubscriber : IDbEntity
    {
        [NotUpdatableField]
        public string Email { get; set; }
        
        [NotUpdatableField]
        public string Password { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string CompanyName { get; set; }
        
        [Required]
        [NotUpdatableField]
        public int CompanyId { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string DeptName { get; set; }
        
        [Required]
        [NotUpdatableField]
        public int DeptAppId { get; set; }
        
        [Required]
        [NotUpdatableField]
        public int DeptId { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string AppCode { get; set; }
        
        [Required]
        [NotUpdatableField]
        public int PayerUserId { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string CCNbr { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string CCTypeCode { get; set; }
        
        /// <summary>
        /// CCExpireDate is a string, not a DateTime, so any date comparison needs parsing first,
        /// and this class fixes no format.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string CCExpireDate { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string CCName { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string MgrName { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string MgrPhone { get; set; }

        /// <summary>
        /// The subscription start and end are nullable, so a row can lack either bound.
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateSubBegin { get; set; }
        
        [NotUpdatableField]
        public DateTime? DateSubEnd { get; set; }
        
        [NotUpdatableField]
        public DateTime? DateLastBill { get; set; }
        
        /// <summary>
        /// LastBillAmt and TotalBillAmt are nullable decimals, so readers must handle null as well
        /// as an amount.
        /// </summary>
        [NotUpdatableField]
        public decimal? LastBillAmt { get; set; }
        
        [NotUpdatableField]
        public decimal? TotalBillAmt { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string MarketingCode { get; set; }
        
        [NotUpdatableField]
        public string FileAttachmentPath { get; set; }
        
        [NotUpdatableField]
        public string SubCanceledBy { get; set; }
        
        /// <summary>
        /// IsBillingError and IsBillingExempt are strings rather than bools, so readers compare the
        /// stored text instead of testing a flag.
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
        /// string column read alongside it.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int LicenseNbrUsers { get; set; }
        
        [Required]
        [NotUpdatableField]
        public decimal SubscriptionPrice { get; set; }
        
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        
        /// <summary>
        /// Compute keeps DateCreated out of the insert and update statements OrmLite builds; like
        /// UpdateUserId and DateUpdated, it also carries DoNotCopyToRecordset.
        /// </summary>
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Compute]
        public DateTime DateCreated { get; set; }
        
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        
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
}
