/*
 * Defines two-way AutoMapper maps between the domain ad hoc test and its database view row,
 * renaming the project id and turning three flags into Y/N strings and back.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TestAdHocProfile : Profile
    {
        public TestAdHocProfile()
        {
            CreateMap<TestAdHoc, Entity.DbModels.ViewTestsAdHoc>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized ? "Y" : "N"))
                .ForMember(d => d.IsAutomated, o => o.MapFrom(s => s.IsAutomated ? "Y" : "N"));
            CreateMap<Entity.DbModels.ViewTestsAdHoc, TestAdHoc>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized == "Y"))
                .ForMember(d => d.IsAutomated, o => o.MapFrom(s => s.IsAutomated == "Y"))
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.AllNotes, o => o.Ignore());
        }
    }
}
