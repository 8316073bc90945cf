/*
 * Maps rows of dbo.Alerts for OrmLite. Each row has an auto-incremented int key in the AlertId
 * column, plus the alert's app, user, title and description, delivery flags stored as strings,
 * entity and rule, department and project, and audit columns.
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
  [Alias("Alerts")]
  public class TableAlert : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    /// <value>The id.</value>
    [Alias("AlertId")]
    [AutoIncrement]
    [NotUpdatableField]
    [PrimaryKey]
    public int Id { get; set; }

    [Required]
    public string AppCode { get; set; }

    [Required]
    public int UserId { get; set; }

    [Required]
    public string Title { get; set; }

    [Required]
    public string Description { get; set; }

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
    /// Compute makes OrmLite skip this column on insert and update. Because it is a non-nullable
    /// DateTime, it reads as DateTime.MinValue until the row is loaded from the database.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    /// <summary>
    /// ColName, OnUpdateValue, AlertMessage and ListTypeCode carry no Required marker, so they may
    /// be left null.
    /// </summary>
    public string ColName { get; set; }

    public string OnUpdateValue { get; set; }

    public string AlertMessage { get; set; }

    public string ListTypeCode { get; set; }
    
    [Required]
    public int DeptId { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int ProjId { get; set; }
  }
}
