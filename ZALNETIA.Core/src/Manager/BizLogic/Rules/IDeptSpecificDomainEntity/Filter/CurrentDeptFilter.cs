/*
 * Supplies the predicate applied to queries of department-bound entities, so only rows of the
 * request's department are returned.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Filter
{
    /// <summary>
    /// Limits queries to the department of the request.
    /// </summary>
    public class CurrentDeptFilter<TEntity> : IBizFilterRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IDeptSpecificDomainEntity
    {
        private readonly ILorbevelRequestContext _context;

        public CurrentDeptFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<TEntity, bool>> Filter()
        {
            // Read once into a local, so the expression holds this value instead of reading the
            // context whenever it is evaluated.
            var deptId = _context.DeptId;

            return entity => entity.DeptId == deptId;
        }
    }
}
