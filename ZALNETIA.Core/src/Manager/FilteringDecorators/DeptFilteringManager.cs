using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.FilteringDecorators
{
    /// <summary>
    /// Limits departments to those of the caller's allowed projects plus the current department,
    /// the rule of Rules/Dept/Filter/ContextAllowedDeptsFilter. Without an allowed-project list
    /// (system calls) nothing is restricted.
    /// </summary>
    public class DeptFilteringManager : ManagerDecoratorBase<Dept, int>, IManagerContract<Dept, int>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public DeptFilteringManager(IManagerContract<Dept, int> baseManager, ILorbevelRequestContext lorbevelRequestContext)
            : base(baseManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        protected override Expression<Func<Dept, bool>> Filter
        {
            get
            {
                if (_lorbevelRequestContext.AllowedProjects == null)
                {
                    return null;
                }

                var deptIds = _lorbevelRequestContext.AllowedProjects.Select(p => p.DeptId)
                    .Concat(new[] { _lorbevelRequestContext.DeptId }).Distinct().ToArray();
                return entity => deptIds.Contains(entity.Id);
            }
        }
    }
}
