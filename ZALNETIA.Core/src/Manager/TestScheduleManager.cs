/*
 * Wraps an IManagerContract for TestSchedule through ManagerDecoratorBase, adding only a Filter
 * that returns null.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class TestScheduleManager : ManagerDecoratorBase<TestSchedule, int>, ITestScheduleManager
    {

        public TestScheduleManager(IManagerContract<TestSchedule, int> baseManager) : base(baseManager)
        {
        }


        protected override Expression<Func<TestSchedule, bool>> Filter => null;
    }
}
