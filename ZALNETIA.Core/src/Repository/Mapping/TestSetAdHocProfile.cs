/*
 * Maps ad hoc test sets between the domain TestSetAdHoc type and the ViewTestSet entity in both
 * directions. Each direction renames the project key and never copies CustomValues.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TestSetAdHocProfile : Profile
    {
        public TestSetAdHocProfile()
        {
            CreateMap<Common.Domain.Views.TestSetAdHoc, Entity.DbModels.ViewTestSet>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.ProjName, o => o.MapFrom(s => s.ProjName))
                .ForMember(d => d.CustomValues, o => o.Ignore());

            // Reading from the entity also leaves AllNotes unset, so AllNotes and CustomValues
            // stay unset by this map.
            CreateMap<Entity.DbModels.ViewTestSet, Common.Domain.Views.TestSetAdHoc>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.ProjName, o => o.MapFrom(s => s.ProjName))
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.AllNotes, o => o.Ignore());
        }
    }
}
