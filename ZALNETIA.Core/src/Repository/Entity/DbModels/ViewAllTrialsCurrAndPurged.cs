/*
 * Maps rows of dbo.View_AllTrials_CurrAndPurged, giving each trial's app code, begin date,
 * marketing code, location and contact details. All ten properties are marked NotUpdatableField,
 * and none is marked as a key.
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
    [Alias("View_AllTrials_CurrAndPurged")]
    public class ViewAllTrialsCurrAndPurged : IDbEntity
    {
        [NotUpdatableField]
        [Required]
        public string AppCode { get; set; }

        /// <summary>
        /// DateBegin is the only nullable value type here; every other property is a string.
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateBegin { get; set; }

        [NotUpdatableField]
        [Required]
        public string MarketingCode { get; set; }

        [NotUpdatableField]
        public string Country { get; set; }

        [NotUpdatableField]
        public string City { get; set; }

        [NotUpdatableField]
        public string State { get; set; }

        [NotUpdatableField]
        [Required]
        public string CompanyName { get; set; }

        /// <summary>
        /// AppCode, MarketingCode, CompanyName, ContactName and Email are the properties marked
        /// Required; the others may be null.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string ContactName { get; set; }

        [NotUpdatableField]
        public string WorkPhone { get; set; }

        [NotUpdatableField]
        [Required]
        public string Email { get; set; }
    }
}
