using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// API keys are stored with Guid ids.
    /// </summary>
    public interface IApiKeyManager: IManagerContract<ApiKey, Guid>
    {

        /// <summary>
        /// Generates the new API key GUID.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="deptId">The dept identifier.</param>
        /// <returns></returns>
        string GetApiKey(int userId, int deptId);


        /// <summary>
        /// Token key for user
        /// </summary>
        /// <param name="keyId">user id</param>
        ApiKey GetByGuid(Guid keyId);
    }
}
