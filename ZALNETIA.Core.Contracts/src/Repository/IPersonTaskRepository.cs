using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for person task records, keyed by int.
    /// </summary>
    public interface IPersonTaskRepository : IDataRepository<PersonTask, int>
    {
    }
}
