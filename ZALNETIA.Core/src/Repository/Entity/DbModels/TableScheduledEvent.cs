/*
 * Maps dbo.ScheduledEvents for OrmLite. Each record pairs a TaskId with a target named by
 * EntityCode and FKId, plus required audit columns and a database-generated id.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("ScheduledEvents")]
    public partial class TableScheduledEvent : IDbEntity, IIdentifiableEntity<int>
    {
        [Alias("ScheduledEventId")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public int TaskId { get; set; }
        /// <summary>
        /// EntityCode and FKId are required but carry no foreign-key attribute, so nothing in this
        /// class ties FKId to a particular table.
        /// </summary>
        [Required]
        public string EntityCode { get; set; }
        [Required]
        public int FKId { get; set; }
        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        /// <summary>
        /// UpdateUserId is a required non-nullable int here, unlike the nullable one in the SCM
        /// tables.
        /// </summary>
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
    }
}
