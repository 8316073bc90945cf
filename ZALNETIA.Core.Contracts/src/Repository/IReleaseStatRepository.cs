/*
 * Declares a ReleaseStat update, a collection read whose filter and paging default to null, and a
 * recompute call that takes an id and an entity code string.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IReleaseStatRepository : IDataRepository
    {
        void Update(ReleaseStat releaseStat);

        IEnumerable<ReleaseStat> GetCollection(Expression<Func<ReleaseStat, bool>> query = null, IPagingParams paging = null);

        /// <summary>
        /// Recomputes the stored stats of a release through sp_UpdateReleaseStats.
        /// </summary>
        void UpdateReleaseStats(int id, string entityCode);
    }
}
