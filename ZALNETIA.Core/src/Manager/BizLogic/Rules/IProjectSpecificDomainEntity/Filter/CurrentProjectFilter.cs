/*
 * Builds a query filter that keeps project-specific entities whose ProjectId equals the request
 * context's ProjId, or no filter when ProjId is -1.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter
{
    public class CurrentProjectFilter<TEntity> : IBizFilterRule<TEntity> where TEntity : class, IEntity, ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity
    {
        private readonly ILorbevelRequestContext _context;

        public CurrentProjectFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<TEntity,bool>> Filter()
        {
            var projId = _context.ProjId;
            // allow all projects
            if (projId == -1)
            {
                // A null expression means no filter, so rows from every project pass.
                return null;
            }
            // projId is a local captured by the lambda, so the expression compares against the id
            // read at this call.
            return entity => entity.ProjectId == projId;
        }
    }
}
