/*
 * Links a user to a department as one row of the dbo.PersonDepts table, with audit columns.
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
  /// <summary>
  /// Maps the dbo.PersonDepts table through OrmLite.
  /// </summary>
  [Alias("PersonDepts")]
  [Schema("dbo")]
  public class TablePersonDept : IDbEntity, IManyToManyHolderEntity
  {
    /// <summary>
    /// No property here is marked PrimaryKey or named Id. UserId and DeptId together are what tie a
    /// user to a department.
    /// </summary>
    [Required]
    public int UserId { get; set; }

    [Required]
    public int DeptId { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }
  }
}
