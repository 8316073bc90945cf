/*
 * Adds AddNote, which takes entity and note-type codes as strings; originalId is optional and
 * defaults to 0.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface INotesRepository : IDataRepository<Note, int>
    {
        void AddNote(int fkId, string entityCode, string notesTypeCode, string description, int updateUserId, int originalId = 0);
    }
}
