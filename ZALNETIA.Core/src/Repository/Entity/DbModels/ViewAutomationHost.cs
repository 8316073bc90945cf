/*
 * Maps dbo.View_AutomationHosts to a row class keyed by an auto-incremented integer. The key is
 * exposed as Id for IHasId<Int32> and IIdentifiableEntity<Int32> but stored in the
 * AutomationHostId column. Only the key is marked NotUpdatableField, and the update-tracking
 * columns are marked DoNotCopyToRecordset.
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
[Alias("View_AutomationHosts")]
public class ViewAutomationHost
	: IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32>
{
    /// <summary>
    /// AutoIncrement makes OrmLite leave Id out of the insert and let the database assign it.
    /// </summary>
    [Alias("AutomationHostId")]
    [AutoIncrement]
    [NotUpdatableField]
    [PrimaryKey]
    public Int32 Id { get; set; }
    [Required]
    public String HostName { get; set; }
    public String Description { get; set; }
    [Required]
    public Int32 DeptId { get; set; }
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
    /// included when OrmLite writes the row.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }
}
}
