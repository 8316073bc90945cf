/*
 * Describes one exploratory test as a row of a database view. OrmLite maps each public property to
 * the view column of the same name, because no property here carries its own alias. The Id
 * property is the primary key. It also satisfies IHasId<int> and IIdentifiableEntity<int>, so code
 * written against those interfaces can read the key without knowing this type.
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
  /// Maps the dbo.View_ExploratoryTests view through OrmLite.
  /// </summary>
  [Alias("View_ExploratoryTests")]
  [Schema("dbo")]
  public class ViewExploratoryTest : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string Title { get; set; }

    public string StatusCode { get; set; }

    [Required]
    public DateTime DateStarted { get; set; }

    /// <summary>
    /// DateFinished is nullable while DateStarted is required, so a row can have a start and no
    /// finish.
    /// </summary>
    public DateTime? DateFinished { get; set; }

    /// <summary>
    /// RunTime is a nullable int and RunTimeFormated is a separate string. The class does no
    /// conversion between them, so each holds whatever the view returns.
    /// </summary>
    public int? RunTime { get; set; }

    public string RunTimeFormated { get; set; }

    public int? SourceTestId { get; set; }

    public int? ReleaseId { get; set; }

    [NotUpdatableField]
    public string ReleaseName { get; set; }

    public int? TestConfigId { get; set; }

    [NotUpdatableField]
    public string ConfigurationName { get; set; }

    [Required]
    public int UserId { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    public DateTime? RunningSince { get; set; }

    public string NotifySocketURL { get; set; }

    [Required]
    public int ProjId { get; set; }

    public string FormatVersion { get; set; }
  }
}
