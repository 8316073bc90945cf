/*
 * Builds a dynamic manager for an entity code by mapping the code to a manager type, resolving
 * that type through the scope support provider and wrapping the resolved manager.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Utils;
using ZALNETIA.Core.Manager;

namespace Bootstrapper
{
   public class DynamicManagerFactory : IDynamicManagerFactory
   {
      private readonly IScopeSupportProvider _scopeSupportProvider;

      public DynamicManagerFactory(IScopeSupportProvider scopeSupportProvider)
      {
         _scopeSupportProvider = scopeSupportProvider;
      }

      public IDynamicManagerContract Create(EntityCode entityCode)
      {
         var managerType = ManagerContractHelper.ManagerTypeByEntityCode(entityCode);

         
         if (null == managerType)
         {
            return null;
         }

         var managerInstance = _scopeSupportProvider.TryGetInstance(
            managerType) as IManagerContract;

         // The as cast yields null both when nothing resolves and when the resolved object is not
         // an IManagerContract, so callers get null in either case.
         if (null == managerInstance)
         {
            return null;
         }
         
         return new DynamicManager(managerInstance);
      }
   }
}
