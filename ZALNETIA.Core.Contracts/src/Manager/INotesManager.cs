using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for notes, including reads and purges of the deleted ones.
    /// </summary>
    public interface INotesManager : IManagerContract<Note, int>, IDeletedItemsContract<Note, int>
    {
        /// <summary>
        /// Returns the notes attached to one entity.
        /// </summary>
        IEnumerable<Note> GetNotesForEntity(string entityCode, int entityId);
    }
}
