/*
 * Maps an OrmLite row of dbo.APIKeys, tying a Guid key to a department, a user and an expiry
 * moment. It implements the project's entity and id interfaces so generic repository code can
 * handle it.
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
  [Alias("APIKeys")]
  public class TableAPIKey : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
  {
    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    /// <value>The id.</value>
    [Alias("Id")]
    [NotUpdatableField]
    [Required]
    [PrimaryKey]
    public Guid Id { get; set; }

    [Required]
    public int DeptId { get; set; }

    [Required]
    public int UserId { get; set; }

    /// <summary>
    /// DateTimeOffset keeps the offset together with the expiry moment.
    /// </summary>
    [Required]
    public DateTimeOffset ExpirationDate { get; set; }
  }
}
