/*
 * Maps rows of the view dbo.View_CalendarDelegations for OrmLite, with Id read from the
 * CalendarDelegationId column. Id, GroupName and UserName carry NotUpdatableField. DateCreated,
 * DateUpdated and UpdateUserId carry DoNotCopyToRecordset, and DateCreated is also Compute.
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
  [Alias("View_CalendarDelegations")]
  public class ViewCalendarDelegation : IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32>
  {
    [Alias("CalendarDelegationId")]
    [NotUpdatableField]
    [Required]
    [PrimaryKey]
    public Int32 Id { get; set; }

    /// <summary>
    /// SecurityGroupId is a Required Int32, so a DataAnnotations check passes for any value,
    /// including 0. ProjectLevel, AccessLevel and TypeCode are Required strings, so the check fails
    /// when any of them is null, empty or whitespace.
    /// </summary>
    [Required]
    public Int32 SecurityGroupId { get; set; }

    [Required]
    public String ProjectLevel { get; set; }

    [Required]
    public String AccessLevel { get; set; }

    [Required]
    public String TypeCode { get; set; }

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
    public String GroupName { get; set; }

    [NotUpdatableField]
    public String UserName { get; set; }
  }
}
