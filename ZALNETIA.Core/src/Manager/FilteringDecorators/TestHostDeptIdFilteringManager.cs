/*
 * Limits TestHost entities seen through the wrapped manager to those in the department of the
 * current request, by supplying ManagerDecoratorBase with a Filter predicate.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.FilteringDecorators
{
    [Obsolete("Biz rules and filters should be used instead, all filtering decorators should be removed eventually")]
    public class TestHostDeptIdFilteringManager : ManagerDecoratorBase<TestHost, int>, IManagerContract<TestHost, int>, IManagerContract
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public TestHostDeptIdFilteringManager(IManagerContract<TestHost, int> baseManager, ILorbevelRequestContext lorbevelRequestContext)
            : base(baseManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        protected override Expression<Func<TestHost, bool>> Filter
        {
            get
            {
                // DeptId is read on every access of the property, so each predicate compares
                // against the department of the request at that moment, not of an earlier request.
                var deptId = _lorbevelRequestContext.DeptId;
               return entity => entity.DeptId == deptId;
            }
       }
    }
}
