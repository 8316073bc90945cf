/*
 * Exposes TestAdHoc view entities through the base manager decorator unchanged, with Filter
 * returning null.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class TestAdHocManager : ManagerDecoratorBase<TestAdHoc, int>, ITestAdHocManager
    {
        public TestAdHocManager(IManagerContract<TestAdHoc, int> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<TestAdHoc, bool>> Filter => null;        
    }
}
