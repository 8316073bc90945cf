/*
 * Adds nothing but a null Filter to ManagerDecoratorBase, so all behaviour comes from it and from
 * the wrapped base manager.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager
{
   public class TestStepVersionManager : ManagerDecoratorBase<TestStepVersion,int>, ITestStepVersionManager
   {
       public TestStepVersionManager(IManagerContract<TestStepVersion, int> baseManager)
         : base(baseManager)
      {
      }

      protected override Expression<Func<TestStepVersion, bool>> Filter => null;
   }
}
