/*
 * Maps a row of dbo.TestAutomations for one TestId, holding the agent, entry point, start class,
 * fixture, suite, case, report type and custom arguments, plus an optional AttachmentId and
 * TimeOut. It has a plain required CreateUserId alongside an UpdateUserId marked
 * [DoNotCopyToRecordset].
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("TestAutomations")]
    public class TableTestAutomation : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The alias matches the property name, so the key column is named Id, unlike the
        /// entity-prefixed key columns in the other models.
        /// </summary>
        [Alias("Id")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public string Agent { get; set; }
        [Required]
        public string IsActive { get; set; }
        [Required]
        public int TestId { get; set; }
        public int? AttachmentId { get; set; }
        public string EntryPoint { get; set; }
        public string Title { get; set; }
        public int? TimeOut { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        [Compute]
		[Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        public int CreateUserId { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        public string StartClass { get; set; }
        /// <summary>
        /// UseMaven and IsActive are required strings and RunInplace is a required int, and this
        /// class fixes no values for any of them.
        /// </summary>
        [Required]
        public string UseMaven { get; set; }
        public string TestFixture { get; set; }
        [Required]
        public int RunInplace { get; set; }
        public string TestSuite { get; set; }
        public string TestCase { get; set; }
        public string ReportType { get; set; }
        public string CustomArgs { get; set; }
        public int? FormatVersion { get; set; }
    }
}
