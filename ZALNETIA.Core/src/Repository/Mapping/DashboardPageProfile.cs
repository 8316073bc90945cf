/*
 * Registers AutoMapper maps in both directions between the TableDashboardPage row and the
 * DashboardPage domain object, converting "Y"/"N" flag strings to booleans.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class DashboardPageProfile : Profile
    {
        public DashboardPageProfile()
        {
            // A null ProjId becomes 0, and only an exact "Y" reads as true, so null, "N" or "y"
            // all give false; UserName is not filled by this map.
            CreateMap<TableDashboardPage, DashboardPage>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.isActive == "Y"))
                .ForMember(d => d.IsPublic, o => o.MapFrom(s => s.isPublic == "Y"))
                .ForMember(d => d.UserName, o => o.Ignore());
            CreateMap<DashboardPage, TableDashboardPage>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.isActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.isPublic, o => o.MapFrom(s => s.IsPublic ? "Y" : "N"));
        }
    }
}
