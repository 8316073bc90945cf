/*
 * Supplies a filter expression that limits custom-field queries to the group id held by the
 * request context, or no filter when that id is -1.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Filter
{
    public class CurrentGroupIdFilter : IBizFilterRule<ZALNETIA.Common.Domain.CustomField>
    {
        private readonly ILorbevelRequestContext _context;

        public CurrentGroupIdFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<ZALNETIA.Common.Domain.CustomField, bool>> Filter()
        {
            var groupId = _context.GetCustomFieldGroupId();
            // A group id of -1 yields null instead of a predicate, so no group restriction is
            // produced.
            if (groupId == -1)
            {
                return null;
            }

            return entity => entity.GroupId == groupId;
        }
    }
}
