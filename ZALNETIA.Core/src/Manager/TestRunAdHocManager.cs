using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class TestRunAdHocManager : ManagerDecoratorBase<TestRunAdHoc, int>, ITestRunAdHocManager
    {
        /// <summary>
        /// Wraps an existing manager rather than replacing it.
        /// </summary>
        public TestRunAdHocManager(IManagerContract<TestRunAdHoc, int> baseManager)
            : base(baseManager)
        { }
        /// <summary>
        /// Predicate the decorator base applies to the wrapped manager. Runs carry no IsActive of
        /// their own, so runs of an inactive test set are hidden; runs without a set stay visible.
        /// </summary>
        protected override Expression<Func<ZALNETIA.Common.Domain.TestRunAdHoc, bool>> Filter
        {
            get
            {
                return x => x.TestSetIsActive == null || x.TestSetIsActive != "N";
            }
        }
    }
}
