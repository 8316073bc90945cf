using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Contact.Filter
{
    /// <summary>
    /// Limits contacts to the projects the caller may see in the departments of the request
    /// context. Without an allowed-project list (system calls) nothing is restricted.
    /// </summary>
    public class ContextAllowedDeptsFilter : IBizFilterRule<ZALNETIA.Common.Domain.Contact>
    {
        private readonly ILorbevelRequestContext _context;

        public ContextAllowedDeptsFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<ZALNETIA.Common.Domain.Contact, bool>> Filter()
        {
            if (_context.AllowedProjects == null)
            {
                return null;
            }

            var projectIds = _context.AllowedProjects.Select(p => p.ProjectId).Distinct().ToArray();
            return x => projectIds.Contains(x.ProjectId);
        }
    }
}
