/*
 * Maps dbo.View_AutomationTestItems to a row class keyed by AutomationTestItemId, exposed as Id
 * for IHasId<Int32> and IIdentifiableEntity<Int32>. Every property except Description is Required.
 * Only Id and HostName are marked NotUpdatableField.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Core.Repository.Entity.Attributes;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;


namespace ZALNETIA.Core.Repository.Entity.DbModels
{
[Schema("dbo")]
[Alias("View_AutomationTestItems")]
public class ViewAutomationTestItem
	: IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32>
{
    [Alias("AutomationTestItemId")]
    [NotUpdatableField]
    [Required]
    [PrimaryKey]
    public Int32 Id { get; set; }
    [Required]
    public Int32 AutomationHostId { get; set; }
    [Required]
    public String TestName { get; set; }
    [Required]
    public String FullPath { get; set; }
    [Required]
    public String TestType { get; set; }
    /// <summary>
    /// A Required non-nullable int, so it never reads as null, while the schedule view's ParentId
    /// is Int32?.
    /// </summary>
    [Required]
    public Int32 AutomationTestParentId { get; set; }
    public String Description { get; set; }
    [Required]
    public String AutomationType { get; set; }
    [DoNotCopyToRecordset]
    [Required]
    public Int32 ProjId { get; set; }
    [Required]
    public Int32 CreateUserId { get; set; }
    [DoNotCopyToRecordset]
    [Required]
    public Int32 UpdateUserId { get; set; }
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }
    /// <summary>
    /// Compute keeps OrmLite from writing DateCreated, while DateUpdated has no Compute and is
    /// written.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }
    [NotUpdatableField]
    [Required]
    public String HostName { get; set; }
}
}
