using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for notes history records, keyed by Guid.
    /// </summary>
    public interface INotesHistoryRepository : IDataRepository<NotesHistory, Guid>
    {
    }
}
