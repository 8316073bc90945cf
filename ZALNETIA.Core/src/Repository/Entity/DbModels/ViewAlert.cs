/*
 * Maps rows of dbo.View_Alerts to an alert record keyed by AlertId. Each record holds the alert's
 * text, delivery flags, entity code, event rule and optional column trigger fields, plus audit
 * fields. UserName, GroupType and GroupId are marked NotUpdatableField.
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
    [Alias("View_Alerts")]
    public class ViewAlert: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Alias maps the Id property that IHasId&lt;int&gt; requires onto the AlertId column, so
        /// OrmLite calls by id filter on AlertId.
        /// </summary>
        [Alias("AlertId")]
        [Required]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        public string AppCode { get; set; }

        [Required]
        public int UserId { get; set; }

        [Required]
        public string Title { get; set; }

        [Required]
        public string Description { get; set; }

        /// <summary>
        /// IsEmail, IsInbox and IsFax are held as strings, not bool, so any check on them has to
        /// compare text.
        /// </summary>
        [Required]
        public string IsEmail { get; set; }

        [Required]
        public string IsInbox { get; set; }

        [Required]
        public string IsFax { get; set; }

        [Required]
        public string EntityCode { get; set; }

        [Required]
        public string EventRule { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// Compute tells OrmLite the column is produced by the database. OrmLite leaves it out of
        /// the INSERT and UPDATE statements it builds and only reads it back.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        public string ColName { get; set; }

        public string OnUpdateValue { get; set; }

        public string AlertMessage { get; set; }

        public string ListTypeCode { get; set; }

        [Required]
        public int DeptId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }

        [NotUpdatableField]
        public string GroupType { get; set; }

        /// <summary>
        /// GroupId is nullable, so a row with no group reads as null rather than 0.
        /// </summary>
        [NotUpdatableField]
        public int? GroupId { get; set; }
    }
}
