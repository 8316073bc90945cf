/*
 * Registers two-way AutoMapper maps between the note-history domain type and its table row,
 * leaving the row's FormatVersion unset when writing.
 */
using ZALNETIA.Common.Domain;
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class NotesHistoryProfile : Profile
    {
        public NotesHistoryProfile()
        {
            CreateMap<NotesHistory, TableNotesHistory>()
                .ForMember(d => d.FormatVersion, o => o.Ignore());
            CreateMap<TableNotesHistory, NotesHistory>();
        }
    }
}
