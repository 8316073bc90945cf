/*
 * Wraps an IManagerContract for the TestSetAdHoc view through ManagerDecoratorBase. Its Filter is
 * a get-only auto-property that is never assigned, so it yields null.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class TestSetAdHocManager : ManagerDecoratorBase<TestSetAdHoc, int>, ITestSetAdHocManager
    {

        public TestSetAdHocManager(IManagerContract<TestSetAdHoc, int> baseManager) : base(baseManager)
        {
        }


        protected override Expression<Func<TestSetAdHoc, bool>> Filter { get; }

    }
}
