using AutoMapper;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.Notes;

namespace AlmeVia.Service.Entity.Mapping
{
    /// <summary>
    /// Notes of an item: the item's id travels as EntityId (FKId in the domain), its entity code in
    /// the response form of EntityCodeUtilities.
    /// </summary>
    public class NoteProfile : Profile
    {
        public NoteProfile()
        {
            CreateMap<Note, ResponseNoteSingle>()
                .ForMember(d => d.EntityId, o => o.MapFrom(s => s.FKId))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => EntityCodeUtilities.EntityCodeToResponse(s.EntityCode)));

            // The item, project and entity code of a new note are also set from the request
            // context by the note's rules; a PUT maps onto the stored note, so Seq, type and
            // dates keep their stored values.
            CreateMap<RequestNotesPost, Note>()
                .ForMember(d => d.FKId, o => o.MapFrom(s => s.EntityId));

            CreateMap<RequestNotesPut, Note>()
                .ForMember(d => d.FKId, o => o.MapFrom(s => s.EntityId));
        }
    }
}
