/*
 * Extends the generic Release manager with a generic filter builder and a child id lookup.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using System.Collections.Generic;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IReleaseManager : IManagerContract<Release, int>

    {
        string GetFilterByReleases<T>(int releaseId, string releaseType, int userId, int projId, int deptId)
            where T : IIdentifiableEntity<int>, IEntity;
        /// <summary>
        /// Takes allChildIds by ref, so the caller's list variable can be updated by the call.
        /// </summary>
        List<int?> GetChildIds(List<int?> parentIds, ref List<int?> allChildIds);
    }
}
