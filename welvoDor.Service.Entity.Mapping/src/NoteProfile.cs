/*
 * Maps notes both ways between the Notes domain type and the Note data object. The only renamed
 * member is NotesId to Id. OriginalId is null on Notes and 0 on Note.
 */
using AutoMapper;
using AutoMapper.Configuration;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.Mapping
{
    public class NoteProfile : Profile
    {
        public NoteProfile()
        {
            CreateMap<Notes, Note>()
                .ForMember(x => x.Id, o => { o.MapFrom(s => s.NotesId); })
                .ForMember(x => x.OriginalId, o => { o.MapFrom(s => s.OriginalId ?? 0); })
                .ForMember(x => x.DateCreated, o => { o.Ignore(); })
                .ForMember(x => x.DateUpdated, o => { o.Ignore(); })
                .ForMember(x => x.ActionId, o => { o.Ignore(); })
                .ForMember(x => x.AllowDelete, o => { o.Ignore(); })
                .ForMember(x => x.AllowEdit, o => { o.Ignore(); })
                .ForMember(x => x.ProjectId, o => { o.Ignore(); })
                ;
            CreateMap<Note, Notes>()
                .ForMember(x => x.NotesId, o => { o.MapFrom(s => s.Id); })
                .ForMember(x => x.OriginalId, o => { o.MapFrom(s => (s.OriginalId == 0) ? null : (int?)s.OriginalId); })
                ;
        }
    }
}
