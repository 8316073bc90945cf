/*
 * Reads ActiveDefectsByUser rows for one user id and app code.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IActiveDefectsByUserRepository : IDataRepository
    {
        IEnumerable<ActiveDefectsByUser> SpGetAgActiveDefectsByUserId(int userId, string appCode);
    }
}
