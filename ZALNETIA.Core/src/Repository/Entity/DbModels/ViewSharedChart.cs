/*
 * Maps rows of dbo.View_SharedCharts through ServiceStack OrmLite: each row is a chart shared
 * under a Guid token, tied to a project and a gallery item, with caption, parameter text, creator,
 * access count, last access time and an active flag. CreatedByName, GalleryItemCaption and DeptId
 * carry NotUpdatableField, while ProjId and DateCreated carry DoNotCopyToRecordset.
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
    [Schema("dbo")]
    [Alias("View_SharedCharts")]
    public class ViewSharedChart : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("Id")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }
        
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        
        [Required]
        public Guid Token { get; set; }
        
        [Required]
        public int GalleryItemId { get; set; }
        
        public string ChartCaption { get; set; }
        
        public string ChartParameters { get; set; }
        
        public int? CreatedBy { get; set; }
        
        /// <summary>
        /// Compute keeps OrmLite from writing DateCreated on insert or update; the value only comes
        /// back when the view is read.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        
        public DateTime? LastAccess { get; set; }
        
        [Required]
        public int AccessCount { get; set; }
        
        [Required]
        public bool IsActive { get; set; }
        
        [NotUpdatableField]
        public string CreatedByName { get; set; }
        
        [NotUpdatableField]
        public string GalleryItemCaption { get; set; }
        
        [NotUpdatableField]
        public int? DeptId { get; set; }
    }
}
