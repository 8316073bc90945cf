using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for note records, keyed by int.
    /// </summary>
    public interface IDeletedNotesRepository : IDataRepository<Note, int>
    {
    }
}
