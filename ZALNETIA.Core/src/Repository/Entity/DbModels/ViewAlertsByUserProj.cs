/*
 * Maps rows of dbo.View_Alerts_ByUserProj, which place alert definitions beside user and
 * subscription data such as billing exemption, card number and expiry, subscription dates, emails
 * and full name, together with DeptId and ProjId. Every property is marked NotUpdatableField. Id
 * is aliased to AlertId, so rows are keyed by alert.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Repository.Entity.Attributes;
    using ZALNETIA.Core.Repository.Entity.Interfaces;
    using ServiceStack.DataAnnotations;
    using ServiceStack.DesignPatterns.Model;
    using ServiceStack.OrmLite;
    
    [Schema("dbo")]
    [Alias("View_Alerts_ByUserProj")]
    public class ViewAlertsByUserProj : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [NotUpdatableField]
        [Required]
        public string AppCode { get; set; }

        [NotUpdatableField]
        public string IsBillingExempt { get; set; }

        [NotUpdatableField]
        [Required]
        public string CCNbr { get; set; }

        /// <summary>
        /// CCExpireDate is text, not a date type, so ordering or expiry checks cannot rely on
        /// DateTime comparison.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string CCExpireDate { get; set; }

        /// <summary>
        /// DateSubBegin and DateSubEnd are nullable, so a subscription bound with no value in the
        /// view reads as null.
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateSubBegin { get; set; }

        [NotUpdatableField]
        public DateTime? DateSubEnd { get; set; }

        [NotUpdatableField]
        [Required]
        public int UserId { get; set; }

        [NotUpdatableField]
        [Required]
        public string Email { get; set; }

        [NotUpdatableField]
        public string Email2 { get; set; }

        [NotUpdatableField]
        [Required]
        public string FullName { get; set; }

        [NotUpdatableField]
        [Required]
        public int DeptId { get; set; }

        /// <summary>
        /// ProjId is the only property here that also carries DoNotCopyToRecordset, the same mark
        /// ProjId has in ViewAlert.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        [NotUpdatableField]
        [Required]
        public string Title { get; set; }

        [NotUpdatableField]
        [Required]
        public string IsEmail { get; set; }

        [NotUpdatableField]
        [Required]
        public string IsFax { get; set; }

        [NotUpdatableField]
        [Required]
        public string IsInbox { get; set; }

        [NotUpdatableField]
        [Required]
        public string EntityCode { get; set; }

        [NotUpdatableField]
        [Required]
        public string EventRule { get; set; }

        /// <summary>
        /// Id is declared after most columns, but PrimaryKey still marks it as the key. Alias maps
        /// it to AlertId, as in ViewAlert.
        /// </summary>
        [Alias("AlertId")]
        [Required]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }

        [NotUpdatableField]
        public string ColName { get; set; }

        [NotUpdatableField]
        public string OnUpdateValue { get; set; }

        [NotUpdatableField]
        public string AlertMessage { get; set; }

        [NotUpdatableField]
        public string ListTypeCode { get; set; }

        [NotUpdatableField]
        [Required]
        public string UserName { get; set; }
    }
}
