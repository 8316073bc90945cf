/*
 * Builds the row filter applied to work hour queries. A null result leaves the query unrestricted;
 * otherwise the expression keeps only rows whose UserId matches the requesting user.
 */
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
    /// <summary>
    /// Users without read access to timesheet reports see only their own hours. System users and
    /// report readers are not filtered.
    /// </summary>
    public class CurrentUserWorkHoursFilter : IBizFilterRule<ZALNETIA.Common.Domain.WorkHour>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ISecurityProvider _securityProvider;

        public CurrentUserWorkHoursFilter(ILorbevelRequestContext requestContext, ISecurityProvider securityProvider)
        {
            _requestContext = requestContext;
            _securityProvider = securityProvider;
        }

        public Expression<Func<ZALNETIA.Common.Domain.WorkHour, bool>> Filter()
        {
            // The system user check comes first, so system users trigger no security lookup at
            // all.
            if (_requestContext.IsSystemUser)
            {
                return null;
            }

            if (_securityProvider.HasAccess(EntityCode.TimesheetsReports, AccessType.Read))
            {
                return null;
            }

            // The user id is copied into a local, so the expression compares against the value
            // read when the filter is built.
            var userId = _requestContext.UserId;

            return x => x.UserId == userId;
        }
    }
}
