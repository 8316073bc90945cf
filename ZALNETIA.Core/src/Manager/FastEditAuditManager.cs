/*
 * Reads fast-edit audit records by passing the filter expression and paging parameters straight to
 * its repository and returning the repository's sequence unchanged. It offers no writes and keeps
 * no state besides the repository.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class FastEditAuditManager : IFastEditAuditManager
    {
        private readonly IFastEditAuditRepository _repository;
        public FastEditAuditManager(IFastEditAuditRepository repository)
        {
            _repository = repository;
        }

        public IEnumerable<FastEditAudit> GetCollection(Expression<Func<FastEditAudit, bool>> expression, IPagingParams pagingParams)
        {
            return _repository.GetCollection(expression, pagingParams);
        }
    }
}
