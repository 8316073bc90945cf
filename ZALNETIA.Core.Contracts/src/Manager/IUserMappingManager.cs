/*
 * Adds and removes UserMapping items in bulk under a Guid instance id, over a manager keyed by
 * Guid.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IUserMappingManager : IManagerContract<UserMapping, Guid>
    {
        void Add(Guid instanceId, List<UserMapping> items);

        void RemoveAll(Guid instanceId);
    }
}
