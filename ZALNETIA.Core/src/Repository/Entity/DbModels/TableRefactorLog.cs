/*
 * Maps dbo.__RefactorLog for OrmLite with a single column, OperationKey, exposed as the Guid Id
 * that the entity interfaces need. With no AutoIncrement marker, the key value is taken from the
 * object itself.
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
  [Alias("__RefactorLog")]
  public class TableRefactorLog : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
  {
    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    /// <value>The id.</value>

    [Alias("OperationKey")]
    [NotUpdatableField]
    [Required]
    [PrimaryKey]
    public Guid Id { get; set; }
  }
}
