using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for task reminder records, keyed by int.
    /// </summary>
    public interface IViewTaskRemindersRepository : IDataRepository<ViewTaskReminder, int>
    {
    }
}
