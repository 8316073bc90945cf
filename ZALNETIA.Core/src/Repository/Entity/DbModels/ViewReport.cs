/*
 * Maps rows of dbo.View_Reports to an OrmLite model keyed by RptId. Each row describes a report's
 * name, group, type, source and URL, its security entity and public flag, and its audit columns.
 * It also carries the counts of fields, params, files and notes that the view supplies.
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
  /// Maps the dbo.View_Reports view through OrmLite.
  /// </summary>
  [Alias("View_Reports")]
  [Schema("dbo")]
  public class ViewReport : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("RptId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    /// <summary>
    /// SortOrder and RptTypeSortOrder are both required ints, so every row yields a number for
    /// each, 0 included.
    /// </summary>
    [Required]
    public int SortOrder { get; set; }

    [NotUpdatableField]
    public string RptName { get; set; }

    public string RptGroup { get; set; }

    public string RptType { get; set; }

    public string RptUrl { get; set; }

    public string AppCode { get; set; }

    [NotUpdatableField]
    public string FormName { get; set; }

    public string SecurityEntityCode { get; set; }

    /// <summary>
    /// IsPublic is a string, not a bool, so checks must compare against the view's text values.
    /// </summary>
    public string IsPublic { get; set; }

    [Required]
    public int CreateUserId { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    /// <summary>
    /// Compute marks the column as produced by the database, so OrmLite reads it but leaves it out
    /// of inserts and updates.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    public string RptSource { get; set; }

    public string DbConnectionString { get; set; }

    [Required]
    public int RptTypeSortOrder { get; set; }

    /// <summary>
    /// These four counts are nullable, unlike the required int counts in ViewProject, so a report
    /// row may carry null for any of them.
    /// </summary>
    [NotUpdatableField]
    public int? NbrFields { get; set; }

    [NotUpdatableField]
    public int? NbrParams { get; set; }

    [NotUpdatableField]
    public int? NbrFiles { get; set; }

    [NotUpdatableField]
    public int? NbrNotes { get; set; }
  }
}
