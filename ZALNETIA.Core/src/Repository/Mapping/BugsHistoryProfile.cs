/*
 * Registers two-way AutoMapper maps between BugsHistory and ViewBugsHistory; the only override
 * renames ProjectId to ProjId and back, and other members map by name.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class BugsHistoryProfile : Profile
    {
        public BugsHistoryProfile()
        {
            CreateMap<BugsHistory, ViewBugsHistory>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                ;

            CreateMap<ViewBugsHistory, BugsHistory>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                ;
        }
    }
}
