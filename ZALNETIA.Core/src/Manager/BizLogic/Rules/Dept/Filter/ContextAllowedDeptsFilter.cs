using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Dept.Filter
{
    /// <summary>
    /// Limits departments to those of the projects the caller may see, plus the current
    /// department. Without an allowed-project list (system calls) nothing is restricted.
    /// </summary>
    public class ContextAllowedDeptsFilter : IBizFilterRule<ZALNETIA.Common.Domain.Dept>
    {
        private readonly ILorbevelRequestContext _context;

        public ContextAllowedDeptsFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<ZALNETIA.Common.Domain.Dept, bool>> Filter()
        {
            if (_context.AllowedProjects == null)
            {
                return null;
            }

            var deptIds = _context.AllowedProjects.Select(p => p.DeptId).Concat(new[] { _context.DeptId }).Distinct().ToArray();
            return x => deptIds.Contains(x.Id);
        }
    }
}
