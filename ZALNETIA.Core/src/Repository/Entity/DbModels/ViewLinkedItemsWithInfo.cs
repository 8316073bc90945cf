/*
 * Describes one link between two records as a row of a view. EntityCode with FKId gives one side
 * and LinkedEntityCode with LinkedFkId the other, next to a title and six generic text fields. Id
 * reads the LinkId column through its alias.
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
  /// Maps the dbo.View_LinkedItemsWithInfo view through OrmLite.
  /// </summary>
  [Alias("View_LinkedItemsWithInfo")]
  [Schema("dbo")]
  public class ViewLinkedItemsWithInfo : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("LinkId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int ProjId { get; set; }

    public string EntityCode { get; set; }

    public int FKId { get; set; }

    public string LinkedEntityCode { get; set; }

    public int LinkedFkId { get; set; }

    public string Title { get; set; }

    /// <summary>
    /// Field1 to Field6 are plain strings whose content the class does not define; callers get
    /// whatever text the view puts in each.
    /// </summary>
    public string Field1 { get; set; }

    public string Field2 { get; set; }

    public string Field3 { get; set; }

    public string Field4 { get; set; }

    public string Field5 { get; set; }

    public string Field6 { get; set; }
  }
}
