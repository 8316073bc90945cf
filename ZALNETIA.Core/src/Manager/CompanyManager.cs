/*
 * Decorates a base manager of Company entities keyed by int, adding no members and returning null
 * as its Filter.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class CompanyManager : ManagerDecoratorBase<Company, int>, ICompanyManager
    {
        public CompanyManager(IManagerContract<Company, int> baseManager): base(baseManager) { }
        
        protected override Expression<Func<Company, bool>> Filter => null;
    }
}
