/*
 * Adds and removes the user mappings of one instance as whole batches, going directly to the
 * mapping repository.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager
{
   public class UserMappingManager : ManagerDecoratorBase<UserMapping,Guid>, IUserMappingManager
   {
      private readonly IUserMappingRepository _userMappingRepository;
        public UserMappingManager(IManagerContract<UserMapping,Guid> baseManager, IUserMappingRepository userMappingRepository) : base(baseManager)
        {
            _userMappingRepository = userMappingRepository;
        }

      protected override Expression<Func<UserMapping, bool>> Filter => null;

        /// <summary>
        /// Gives every item a new Guid Id and the given instanceId, overwriting any values already
        /// set, then saves them in one repository call. The caller's list is changed in place, and
        /// an empty list still reaches the repository.
        /// </summary>
        public void Add(Guid instanceId, List<UserMapping> items)
      {
         foreach (var item in items)
         {
            item.Id = Guid.NewGuid();
            item.InstanceId = instanceId;
         }

         _userMappingRepository.Add(items);
      }

        /// <summary>
        /// The repository removes the mappings for the given instanceId in one call.
        /// </summary>
        public void RemoveAll(Guid instanceId)
      {
         _userMappingRepository.RemoveAll(instanceId);
      }
   }
}
