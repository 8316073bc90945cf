/*
 * Declares the OrmLite row type for dbo.Tokens, where each row stores one TokenName and TokenValue
 * for the test given by TestId, placed by Seq.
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
  /// Maps the dbo.Tokens table through OrmLite.
  /// </summary>
  [Alias("Tokens")]
  [Schema("dbo")]
  public class TableToken : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("TokenId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    /// <summary>
    /// Seq is a plain Required int. This type neither numbers rows nor prevents two tokens of one
    /// test from sharing a Seq.
    /// </summary>
    [Required]
    public int Seq { get; set; }

    [Required]
    public int TestId { get; set; }

    public string TokenValue { get; set; }

    public string TokenName { get; set; }
  }
}
