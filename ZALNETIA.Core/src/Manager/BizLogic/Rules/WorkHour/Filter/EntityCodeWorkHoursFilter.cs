using System;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.WorkHour.Filter
{
    public class EntityCodeWorkHoursFilter : IBizFilterRule<ZALNETIA.Common.Domain.WorkHour>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ISecurityProvider _securityProvider;

        public EntityCodeWorkHoursFilter(ILorbevelRequestContext requestContext, ISecurityProvider securityProvider)
        {
            _requestContext = requestContext;
            _securityProvider = securityProvider;
        }

        public Expression<Func<ZALNETIA.Common.Domain.WorkHour, bool>> Filter()
        {
            if (_requestContext.IsSystemUser)
            {
                return null;
            }

            // Starts as null, so if none of the access checks passes, the fallback at the end
            // applies.
            Expression<Func<ZALNETIA.Common.Domain.WorkHour, bool>> expression = null;

            if (_securityProvider.HasAccess(EntityCode.Defect, AccessType.Read))
            {
                expression = expression.Or(x => x.EntityCode == EntityCode.Defect.ToString());
            }

            if (_securityProvider.HasAccess(EntityCode.MyPlan, AccessType.Read))
            {
                expression = expression.Or(x => x.EntityCode == EntityCode.MyPlan.ToString());
            }
            
            if (_securityProvider.HasAccess(EntityCode.Todo, AccessType.Read))
            {
                expression = expression.Or(x => x.EntityCode == EntityCode.Todo.ToString());
            }
            

            // Without read access to any of the three, nothing is returned.
            return expression ?? (x => false);
        }
    }
}
