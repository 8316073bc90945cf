using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.SharedReport.Filter
{
    /// <summary>
    /// A user sees only the shared reports he created (SetCreateUserId stamps the creator).
    /// </summary>
    public class SharedReportCreatorFilter : IBizFilterRule<ZALNETIA.Common.Domain.SharedReport>
    {
        private readonly ILorbevelRequestContext _context;

        public SharedReportCreatorFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<ZALNETIA.Common.Domain.SharedReport, bool>> Filter()
        {
            var userId = _context.UserId;
            return x => x.CreateUserId == userId;
        }
    }
}
