/*
 * ApiKey repository keyed by Guid, with a user and dept lookup returning a string.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IApiKeyRepository : IDataRepository<ApiKey, System.Guid>
    {
        string SpGetApiKey(int userId, int deptId);
    }
}
