using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Read-only access to fast-edit audit records.
    /// </summary>
    public interface IFastEditAuditManager
    {
        /// <summary>
        /// Gets Collection of FastEditAudit
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="pagingParams"></param>
        /// <returns></returns>
        IEnumerable<FastEditAudit> GetCollection(Expression<System.Func<FastEditAudit, bool>> expression,
            IPagingParams pagingParams);
    }
}
