using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Audit records; PrepareAuditsForUpdate builds the records by comparing the current and new
    /// entity values.
    /// </summary>
    public interface IAuditManager
    {
        /// <summary>
        /// projId, entityCode and fkId are optional, defaulting to 0 or null.
        /// </summary>
        IEnumerable<Audit> PrepareAuditsForUpdate<TEntity>(TEntity currentEntity, TEntity newEntity,
            int userId, int projId = 0, string entityCode = null, int fkId = 0)
            where TEntity : IEntity, IIdentifiableEntity<int>;


        /// <summary>
        /// Adds one audit or a batch.
        /// </summary>
        void Add(Audit audit);
        void Add(IEnumerable<Audit> audits);


        /// <summary>
        /// Return list of audits for entity
        /// METHOD SHOLD BE MOVED IN HIGER LEVEL!
        /// </summary>
        IEnumerable<Audit> GetAuditsForEntity<TEntity>(
            TEntity entity,
            DateTime? threshold = null)
            where TEntity : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity;


        /// <summary>
        /// Gets the collection by expression and paging.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="pagingParams">The paging params.</param>
        /// <returns></returns>
        IEnumerable<Audit> GetCollection(Expression<Func<Audit, bool>> expression, IPagingParams pagingParams);
    }
}
