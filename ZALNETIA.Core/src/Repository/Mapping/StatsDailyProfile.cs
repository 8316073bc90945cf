/*
 * Maps daily statistics among the view, the table row and the StatsDaily domain type; both view
 * maps and the write-to-table map match members by name.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class StatsDailyProfile : Profile
    {
        public StatsDailyProfile()
        {
            CreateMap<ViewStatsDaily, StatsDaily>();
            CreateMap< StatsDaily, ViewStatsDaily>();
            // These fields are ignored on this read, so a StatsDaily built from a table row
            // carries no date strings, project name or department.
            CreateMap<TableStatsDaily, StatsDaily>()
                .ForMember(d => d.StatMMDD, o => o.Ignore())
                .ForMember(d => d.StatMMDDYY, o => o.Ignore())
                .ForMember(d => d.StatDD, o => o.Ignore())
                .ForMember(d => d.StatDate, o => o.Ignore())
                .ForMember(d => d.ProjName, o => o.Ignore())
                .ForMember(d => d.DeptId, o => o.Ignore());
            CreateMap<StatsDaily, TableStatsDaily>();

        }
    }
}
