/*
 * Handles settings changes by connect id or instance id. Only the connect variant returns
 * ISyncTasks, and connection settings can also be removed.
 */
using System;

namespace evsaRio.Contracts
{
    public interface ISettingsChangeHelper
    {
        ISyncTasks ConnectSettingsChangeProcess(Guid connectId);
        void InstanceSettingsChangeProcess(Guid instanceId);
        void RemoveConnectionSettings(Guid connectId);
    }
}
