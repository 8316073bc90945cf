/*
 * Describes one step of an exploratory test as a row of a view. Each step is keyed by its own Id
 * and refers to its test through TestId, with Seq as a required order number. OrmLite maps every
 * property to the column of the same name.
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
  /// Maps the dbo.View_ExploratoryTestSteps view through OrmLite.
  /// </summary>
  [Alias("View_ExploratoryTestSteps")]
  [Schema("dbo")]
  public class ViewExploratoryTestStep : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int TestId { get; set; }

    [Required]
    public int Seq { get; set; }

    [Required]
    public bool IsStoppedOnFail { get; set; }

    public string StatusCode { get; set; }

    public string Step { get; set; }

    public string ExpectedResult { get; set; }

    public string ActualResult { get; set; }

    /// <summary>
    /// UserId and ProjId are nullable here, unlike the required ones on ViewExploratoryTest, so a
    /// step row can read back with neither.
    /// </summary>
    public int? UserId { get; set; }

    public int? ProjId { get; set; }

    public string Title { get; set; }

    public string FormatVersion { get; set; }
  }
}
