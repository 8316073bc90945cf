/*
 * Minimal entity holding only an Id of type TId, which must be equatable.
 */
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Repository.Entity
{
  public class NullType<TId> : IDbEntity, IIdentifiableEntity<TId> where TId : IEquatable<TId>
  {
    public TId Id { get; set; }
  }
}
