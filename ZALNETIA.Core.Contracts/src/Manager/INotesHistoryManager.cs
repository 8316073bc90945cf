using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for the note history records; also serves as the generic history contract for Note.
    /// </summary>
    public interface INotesHistoryManager : IManagerContract<NotesHistory, Guid>, IHistoryManager<NotesHistory, Note>
    {
    }
}
