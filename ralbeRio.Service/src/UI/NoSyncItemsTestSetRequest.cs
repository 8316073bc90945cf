using ralbeRio.Service.Common.NoRequest;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Запрос без синхронизации для комбобокса наборов испытаний.
    /// </summary>
    public class NoSyncItemsTestSetRequest : NoSyncItemsRequest<ZALNETIA.Common.Domain.TestSet>
    {
    }
}
