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
  /// Maps dbo.View_EmailBackups with Id aliased to EmailBackupId. Unlike the other views, the key
  /// is marked AutoIncrement and not Required, so OrmLite treats it as database generated. IsActive
  /// is a string flag rather than a bool, so filters must compare text values.
  /// </summary>
  [Alias("View_EmailBackups")]
  [Schema("dbo")]
  public class ViewEmailBackup : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Email Backup Identity Key.
    /// </summary>
    [Alias("EmailBackupId")]
    [PrimaryKey]
    [AutoIncrement]
    [NotUpdatableField]
    public int Id { get; set; }

    /// <summary>
    /// Foreign key to the department id.
    /// </summary>
    [Required]
    public int DeptId { get; set; }

    /// <summary>
    /// Unique private file name for the email pdf backup.
    /// </summary>
    [Required]
    public string PrivateFileName { get; set; }

    /// <summary>
    /// Friendly name for the email pdf backup.
    /// </summary>
    [Required]
    public string PublicFileName { get; set; }

    /// <summary>
    /// This is the date stamp reference to the date this record was created.
    /// </summary>
    [ComputeAttribute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    /// <summary>
    /// Flag used to filter by active email backups only.
    /// </summary>
    [Required]
    public string IsActive { get; set; }


  }
}
