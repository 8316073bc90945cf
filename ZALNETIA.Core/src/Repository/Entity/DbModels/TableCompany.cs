/*
 * Maps each row of dbo.Companies to an OrmLite entity that carries only its key, an optional
 * project, the audit columns and a format version string.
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
  /// Maps the dbo.Companies table through OrmLite.
  /// </summary>
  [Alias("Companies")]
  [Schema("dbo")]
  public class TableCompany : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Id is bound to CompanyId and filled by the database, because AutoIncrement keeps it out of
    /// OrmLite inserts.
    /// </summary>
    [Alias("CompanyId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public int? ProjId { get; set; }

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

    /// <summary>
    /// FormatVersion is plain text, and this class checks no format.
    /// </summary>
    public string FormatVersion { get; set; }
  }
}
