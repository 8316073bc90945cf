/*
 * Maps a row of dbo.TaskTemplates, a named template scoped by ProjId and DeptId with an optional
 * description and an IsPublic string. Only DateCreated is a [Compute] column. DateUpdated and
 * UpdateUserId are written from this object and default to DateTime.MinValue and 0 if left unset.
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
    [Alias("TaskTemplates")]
    public class TableTaskTemplate : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("TaskTemplateId")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        [Required]
        public int DeptId { get; set; }
        [Required]
        public string TaskTemplateName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Not required, so it may be null, and its accepted values are not fixed in this class.
        /// </summary>
        public string IsPublic { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        [Compute]
		[Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
    }
}
