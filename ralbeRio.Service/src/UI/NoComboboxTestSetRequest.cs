using ralbeRio.Service.Common.NoRequest;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Запрос без элементов для комбобокса наборов испытаний.
    /// </summary>
    public class NoComboboxTestSetRequest : NoComboboxRequest<ZALNETIA.Common.Domain.TestSet>
    {
    }
}
