/*
 * Describes one folder as a row of a view. It combines the folder's own columns with display text
 * such as the parent name, full folder name, owner name and user name. Id reads the FolderId
 * column through its alias. DateCreated carries OrmLite's Compute attribute, so OrmLite leaves it
 * out of the insert and update statements it builds.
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
  /// Maps the dbo.View_Folders view through OrmLite.
  /// </summary>
  [Alias("View_Folders")]
  [Schema("dbo")]
  public class ViewFolder : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("FolderId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [NotUpdatableField]
    public string FolderName { get; set; }

    public string Description { get; set; }

    public string EntityCode { get; set; }

    /// <summary>
    /// These four flags are strings rather than bool, and the class puts no limit on the text they
    /// hold.
    /// </summary>
    public string IsPublic { get; set; }

    public string IsActive { get; set; }

    public string IsVersion { get; set; }

    public string IsCompanyWide { get; set; }

    /// <summary>
    /// ParentId is a required plain int, so every row carries a parent value; a missing parent
    /// cannot be held as null here.
    /// </summary>
    [Required]
    public int ParentId { get; set; }

    [NotUpdatableField]
    public string ParentName { get; set; }

    [Required]
    public int OwnerUserId { get; set; }

    public int? DeptId { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    [NotUpdatableField]
    public string FullFolderName { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    [Required]
    public int ProjId { get; set; }

    [NotUpdatableField]
    public string OwnerUserName { get; set; }
  }
}
