/*
 * Builds a query filter keeping project-specific entities whose ProjectId is any of the requested
 * ids. The ids come from the context's ProjIds list, when the context implements IHasProjectIds,
 * plus the context's own ProjId unless that is -1. Each id becomes one equality test, and the
 * tests are joined with Or into a single expression.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter
{
    public class SoapProjectsFilter<TEntity> : IBizFilterRule<TEntity> where TEntity : class, IEntity, ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity
    {
        private readonly ILorbevelRequestContext _context;

        public SoapProjectsFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<TEntity, bool>> Filter()
        {
            int projId = _context.ProjId;
            int[] reqProjIds;

            if (_context is IHasProjectIds context)
            {
                reqProjIds = context.ProjIds;
            }
            else
            {
                reqProjIds = null;
            }

            var allProjIds = new List<int>();
            if (reqProjIds != null && reqProjIds.Length > 0)
            {
                allProjIds.AddRange(reqProjIds);
            }
            // ProjId is skipped when it is -1 or already requested; e.g. ProjIds {3,5} with ProjId
            // 5 gives {3,5}, while ProjId 7 gives {3,5,7}. Duplicates inside ProjIds itself are
            // kept.
            if (projId != -1 && !allProjIds.Contains(projId))
            {
                allProjIds.Add(projId);
            }
            Expression<Func<TEntity, bool>> expression = null;
            using (var enumerator = allProjIds.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // Declaring id inside the loop gives each lambda its own captured value rather
                    // than one shared variable.
                    int id = enumerator.Current;
                    expression = expression.Or(entity => entity.ProjectId == id);
                }
            }
            // Null when allProjIds is empty, e.g. no requested ids and ProjId -1, which leaves the
            // query unfiltered.
            return expression;
        }
    }
}
