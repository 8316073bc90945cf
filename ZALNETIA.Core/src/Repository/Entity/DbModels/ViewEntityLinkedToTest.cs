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
  /// Maps dbo.View_EntityLinkedToTests. This type has no IHasId interface and no PrimaryKey, and
  /// every column is not updatable, so it is read only. Id is the linked entity's key, not a row
  /// key, so one Id can repeat for different TestId values.
  /// </summary>
  [Alias("View_EntityLinkedToTests")]
  [Schema("dbo")]
  public class ViewEntityLinkedToTest : IDbEntity
  {
    /// <summary>
    /// Project owner of the associated entity (feature in this case)
    /// </summary>
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    [Required]
    public int ProjId { get; set; }

    /// <summary>
    /// Test Plan associated with the test
    /// </summary>
    [NotUpdatableField]
    [Required]
    public int TestId { get; set; }

    /// <summary>
    /// Entity Code of entity being linked (currently can only link features, thus the entity will contain FEAT)
    /// </summary>
    [NotUpdatableField]
    [Required]
    public string Entity { get; set; }
    /// <summary>
    /// Optional folder of the linked entity; FullFolderName comes with it and may be null.
    /// </summary>
    [NotUpdatableField]
    public int? FolderId { get; set; }
    [NotUpdatableField]
    public string FullFolderName { get; set; }

    /// <summary>
    /// Id (PK) value of the entity being linked (i.e. Feature.Id)
    /// </summary>
    [NotUpdatableField]
    [Required]
    public int Id { get; set; }
    /// <summary>
    /// Title of the linked entity, read only.
    /// </summary>
    [NotUpdatableField]
    [Required]
    public string Title { get; set; }

    /// <summary>
    /// Status of the entity being linked (i.e. Features.StatusCode)
    /// </summary>
    [NotUpdatableField]
    [Required]
    public string StatusCode { get; set; }
    /// <summary>
    /// Active flag kept as a string.
    /// </summary>
    [NotUpdatableField]
    [Required]
    public string IsActive { get; set; }

  }
}
