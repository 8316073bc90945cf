/*
 * Filters Integration records by owner: system users get no filter, while any other user sees
 * every non-private record plus the private ones whose UserId is theirs.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
namespace ZALNETIA.Core.Manager.BizLogic.Rules.Integration.Filter
{
    public class IntegrationUserIdFilter : IBizFilterRule<ZALNETIA.Common.Domain.Integration>
    {
        private readonly ILorbevelRequestContext _requestContext;

        public IntegrationUserIdFilter(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }

        public Expression<Func<ZALNETIA.Common.Domain.Integration, bool>> Filter()
        {
            if (_requestContext.IsSystemUser)
            {
                return null;
            }

            // UserId is copied to a local so the expression holds the value read at this call.
            var userId = _requestContext.UserId;
            return entity => entity.UserId == userId || !entity.IsPrivate;
        }
    }
}
