/*
 * Builds a query predicate that limits projects to the ones listed in the request context's
 * allowed-project list.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.Project.Filter
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;

    using ZALNETIA.Common.Security;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Core.Contracts.Repository;
    using ZALNETIA.Common.Domain;

    public class ContextAllowedProjectsFilter : IBizFilterRule<ZALNETIA.Common.Domain.Project>
    {
        private readonly ILorbevelRequestContext _requestContext;

        public ContextAllowedProjectsFilter(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }

        public Expression<Func<ZALNETIA.Common.Domain.Project, bool>> Filter()
        {
            // System users get a null expression, with no project id check at all.
            if (_requestContext.IsSystemUser)
            {
                return null;
            }

            var allowedProjIds = _requestContext.AllowedProjects?.Select(projInfo => projInfo.ProjectId)?.ToArray();

            // A missing allowed list gives a predicate that matches no project. An empty list also
            // matches none, because Contains on an empty array is always false.
            if (allowedProjIds == null) { return x => false; }

            return proj => allowedProjIds.Contains(proj.Id);
        }
    }
}
