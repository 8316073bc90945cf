/*
 * Maps rows of the view dbo.View_Bulletins for OrmLite, with Id read from the BulletinId column.
 * Unlike ViewBugsTruncated, only Id and UserName carry NotUpdatableField, while DateCreated,
 * DateUpdated and UpdateUserId carry DoNotCopyToRecordset.
 */
using System;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using RequiredAttribute = System.ComponentModel.DataAnnotations.RequiredAttribute;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
  [Schema("dbo")]
  [Alias("View_Bulletins")]
  public class ViewBulletin : IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32>
  {
    [Alias("BulletinId")]
    [NotUpdatableField]
    [Required]
    [PrimaryKey]
    public Int32 Id { get; set; }

    [Required]
    public String AppCode { get; set; }

    [Required]
    public String GroupType { get; set; }

    [Required]
    public Int32 GroupId { get; set; }

    [Required]
    public String Description { get; set; }

    [Required]
    public String IsDisplayed { get; set; }

    /// <summary>
    /// Compute keeps DateCreated out of OrmLite-generated inserts and updates while still reading
    /// it on select. Because it is a non-nullable DateTime, a DataAnnotations Required check on it
    /// always passes.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public Int32 UpdateUserId { get; set; }

    [NotUpdatableField]
    public String UserName { get; set; }
  }
}
