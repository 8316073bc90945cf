/*
 * Query filter that shows email templates that are public or were last updated by the current
 * user.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.EmailTemplate.Filter {
    public class CurrentUserTemplatesFilter :
        IBizFilterRule<ZALNETIA.Common.Domain.EmailTemplate> {
        private readonly ILorbevelRequestContext _requestContext;

        public CurrentUserTemplatesFilter(ILorbevelRequestContext requestContext) {
            _requestContext = requestContext;
        }
        public Expression<Func<ZALNETIA.Common.Domain.EmailTemplate, bool>> Filter() {
            // The user id is read once, when the filter is built, and captured in the expression.
            // A private template last updated by someone else is therefore excluded.
            var currentUserId = _requestContext.UserId;
            return x => x.IsPublic || x.UpdateUserId == currentUserId;
        }
    }
}
