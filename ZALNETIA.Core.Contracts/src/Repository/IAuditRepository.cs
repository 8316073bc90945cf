/*
 * Adds one or many Audit records and reads them back by optional predicate and optional paging;
 * with both defaults, GetCollection takes no arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IAuditRepository : IDataRepository
    {
        void Add(Audit audit);

        void Add(IEnumerable<Audit> audits);

        IEnumerable<Audit> GetCollection(Expression<Func<Audit, bool>> query = null,
            IPagingParams paging = null);
    }
}
