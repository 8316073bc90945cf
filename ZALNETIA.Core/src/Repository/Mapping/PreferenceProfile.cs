/*
 * Maps preferences between the domain model and both the view and the table entities, renaming
 * ProjectId to ProjId in each direction.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using AutoMapper;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class PreferenceProfile : Profile
    {
        public PreferenceProfile()
        {
            CreateMap<ViewPreference, Preference>()
                 .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId));

            // The view's user name and file and note counts are ignored, so they stay at their
            // defaults when a view object is built from a preference.
            CreateMap<Preference, ViewPreference>()
                 .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                 .ForMember(d => d.UserName, o => o.Ignore())
                 .ForMember(d => d.NbrFiles, o => o.Ignore())
                 .ForMember(d => d.NbrNotes, o => o.Ignore());

            CreateMap<Preference, TablePreference>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId));
            // User name is ignored here, so a preference read from the table keeps its default
            // user name.
            CreateMap<TablePreference, Preference>()
              .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
              .ForMember(d => d.UserName, o => o.Ignore());

        }
    }
}
