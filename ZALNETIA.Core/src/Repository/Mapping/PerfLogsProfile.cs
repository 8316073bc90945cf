/*
 * Maps performance-log table rows to the domain type and back, translating ProjId to ProjectId in
 * each direction; UserName is not filled from the row.
 */
using ZALNETIA.Common.Domain;
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class PerfLogsProfile : Profile
    {
        public PerfLogsProfile()
        {
            CreateMap<TablePerfLog, PerfLogs>()
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId));
            CreateMap<PerfLogs, TablePerfLog>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId));
        }
    }
}
