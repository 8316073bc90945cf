/*
 * Holds one CrViewItems row as a parameter name and value pair tied to a CrViewId. OrmLite
 * attributes map it to the dbo schema.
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
  /// Maps the dbo.CrViewItems table through OrmLite.
  /// </summary>
  [Alias("CrViewItems")]
  [Schema("dbo")]
  public class TableCrViewItem : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// The key column is named CrViewItemId in the table. AutoIncrement lets the database assign it
    /// on insert.
    /// </summary>
    [Alias("CrViewItemId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public int CrViewId { get; set; }

    public string ParamName { get; set; }

    public string ParamValue { get; set; }
  }
}
