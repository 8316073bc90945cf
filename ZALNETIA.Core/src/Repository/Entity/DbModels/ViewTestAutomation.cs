/*
 * Maps rows of the dbo.View_TestAutomations view to objects through ServiceStack OrmLite
 * attributes, with Id as the primary key. The run settings, such as Agent, EntryPoint, TimeOut,
 * TestFixture, TestSuite, TestCase, ReportType and CustomArgs, carry no NotUpdatableField flag.
 * The view's extra columns, such as OpenedByName, FileName, LinkName and RunInplaceDescription,
 * carry it. DateCreated is Compute, so OrmLite reads it but omits it from INSERT and UPDATE.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_TestAutomations")]
    public class ViewTestAutomation: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The alias names the same column as the property, so by-id queries filter on the Id
        /// column itself.
        /// </summary>
        [Alias("Id")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }
        
        [Required]
        public string Agent { get; set; }
        
        /// <summary>
        /// IsActive and UseMaven are required strings, not bool, so callers compare text values.
        /// </summary>
        [Required]
        public string IsActive { get; set; }
        
        [Required]
        public int TestId { get; set; }
        
        public int? AttachmentId { get; set; }
        
        public string EntryPoint { get; set; }
        
        public string Title { get; set; }
        
        /// <summary>
        /// TimeOut is nullable, so null and 0 are separate values. The model gives it no unit or
        /// range.
        /// </summary>
        public int? TimeOut { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        
        /// <summary>
        /// CreateUserId is required and, unlike UpdateUserId, DateUpdated and DateCreated, is not
        /// flagged DoNotCopyToRecordset.
        /// </summary>
        [Required]
        public int CreateUserId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        
        public string StartClass { get; set; }
        
        [Required]
        public string UseMaven { get; set; }
        
        public string TestFixture { get; set; }
        
        /// <summary>
        /// RunInplace is a required int. RunInplaceDescription below is a separate view column, and
        /// nothing here derives it from this number.
        /// </summary>
        [Required]
        public int RunInplace { get; set; }
        
        public string TestSuite { get; set; }
        
        public string TestCase { get; set; }
        
        public string ReportType { get; set; }
        
        public string CustomArgs { get; set; }

        /// <summary>
        /// DateOpened is required and non-nullable, and carries both NotUpdatableField and
        /// DoNotCopyToRecordset.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateOpened { get; set; }
        
        [NotUpdatableField]
        public string OpenedByName { get; set; }
        
        [NotUpdatableField]
        public string UserName { get; set; }
        
        [NotUpdatableField]
        public string FileName { get; set; }
        
        [NotUpdatableField]
        public string FileFormatCode { get; set; }
        
        [NotUpdatableField]
        public string LinkName { get; set; }
        
        [NotUpdatableField]
        [Required]
        public string RunInplaceDescription { get; set; }
        
        /// <summary>
        /// ProjId here is nullable, unlike the required int ProjId of the task template and to-do
        /// models, and it carries both NotUpdatableField and DoNotCopyToRecordset.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ProjId { get; set; }
    }
}
