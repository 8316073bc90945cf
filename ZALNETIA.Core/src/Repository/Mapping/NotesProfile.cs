/*
 * Defines AutoMapper maps between the Note domain type and three storage shapes: a view, a table
 * row and a deleted-note row. The view maps carry the project id under different names on each
 * side, while the table maps leave several Note fields unset.
 */
using ZALNETIA.Common.Domain;
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class NotesProfile : Profile
    {
        public NotesProfile()
        {
            // AllowDelete and AllowEdit are not filled from the view, so they keep their default
            // values on a newly created Note.
            CreateMap<ViewNote, Note>()
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
            ;

            CreateMap<Note, ViewNote>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId));

            // Rows from the notes table give no ActionId, UserName or project id, so those Note
            // fields stay unset by this map, as do the two permission flags.
            CreateMap<TableNote, Note>()
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(n => n.UserName, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore());

            CreateMap<Note, TableNote>()
                .ForMember(d => d.FormatVersion, o => o.Ignore());

            // Deleted-note rows ignore the same Note fields as live rows, so both table shapes
            // produce Notes with the same gaps.
            CreateMap<TableNotesDeleted, Note>()
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                ;
            CreateMap<Note, TableNotesDeleted>()
                .ForMember(d => d.FormatVersion, o => o.Ignore());

        }
    }
}
