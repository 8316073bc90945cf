/*
 * Entity keyed by Id. TId must implement IEquatable<TId>, so ids can be compared through
 * Equals(TId).
 */
using System;

namespace ZALNETIA.Common.Contracts
{
    public interface IIdentifiableEntity<TId>
        where TId : IEquatable<TId>
    {
        TId Id { get; set; }
    }
}
