using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.FilteringDecorators
{
    /// <summary>
    /// Limits preferences to those without a department and those of the departments of the
    /// caller's allowed projects plus the current department. Without an allowed-project list
    /// (system calls) nothing is restricted.
    /// </summary>
    public class PreferenceFilteringManager : ManagerDecoratorBase<Preference, int>, IManagerContract<Preference, int>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public PreferenceFilteringManager(IManagerContract<Preference, int> baseManager, ILorbevelRequestContext lorbevelRequestContext)
            : base(baseManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        protected override Expression<Func<Preference, bool>> Filter
        {
            get
            {
                if (_lorbevelRequestContext.AllowedProjects == null)
                {
                    return null;
                }

                var deptIds = _lorbevelRequestContext.AllowedProjects.Select(p => (int?)p.DeptId)
                    .Concat(new int?[] { _lorbevelRequestContext.DeptId }).Distinct().ToArray();
                return entity => entity.DeptId == null || deptIds.Contains(entity.DeptId);
            }
        }
    }
}
