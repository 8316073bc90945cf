/*
 * Builds the row filter for audit records from the request context. A project id of -1 gives no
 * filter (null). A missing allowed-project list gives a match-nothing filter. Otherwise the
 * request's entity code picks the predicate.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Audit.Filter
{
    public class AuditProjectFilter : IBizFilterRule<ZALNETIA.Common.Domain.Audit>
    {
        private readonly ILorbevelRequestContext _requestContext;

        public AuditProjectFilter(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }

        public Expression<Func<ZALNETIA.Common.Domain.Audit, bool>> Filter()
        {
            var projectId = _requestContext.ProjId;

            if (projectId == -1)
                return null;

            var entityCode = _requestContext.EntityCode;

            // This is null only when AllowedProjects is null. An empty list gives an empty array,
            // so the Audit case then matches nothing and the Tools case matches only ProjectId 0.
            var allowedProjectsIds = (_requestContext.AllowedProjects?.Select(x => x.ProjectId))?.ToArray();
            if (allowedProjectsIds == null)
                return x => false;

            switch (entityCode)
            {
                case EntityCode.Audit:
                    return x => allowedProjectsIds.Contains(x.ProjectId);
                case EntityCode.Tools:
                    // for tools return global tools and tools for the allowed projects 
                    return x => x.ProjectId == 0 || allowedProjectsIds.Contains(x.ProjectId);

                // Other entity codes ignore the allowed list and compare only against the current
                // project id.
                default:
                    // accept only the ones for the concrete project
                    return x => x.ProjectId == projectId;
            }
        }
    }
}
