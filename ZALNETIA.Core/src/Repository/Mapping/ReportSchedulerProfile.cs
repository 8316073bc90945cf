/*
 * Converts scheduler entries between the domain view and the database view. In the database view,
 * flags are "Y" or "N" text, the last run date and report id are strings, and a missing department
 * is null. Each direction reverses the other, so values that fit these formats survive a round
 * trip.
 */
using AutoMapper;
using System;
using System.Globalization;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ReportSchedulerProfile : Profile
    {
        public ReportSchedulerProfile()
        {
            CreateMap<ZALNETIA.Common.Domain.Views.ViewReportScheduler, ZALNETIA.Core.Repository.Entity.DbModels.ViewReportScheduler>()
                .ForMember(d => d.Active, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.Rerun, o => o.MapFrom(s => s.Rerun ? "Y" : "N"))
                .ForMember(d => d.DeptId, o => o.MapFrom(s => s.DeptId == 0 ? (int?) null : s.DeptId))
                .ForMember(d => d.LastRun, o => o.MapFrom(s => s.LastRun.ToString("M/d/yyyy", CultureInfo.InvariantCulture)))
                .ForMember(d => d.ReportId, o => o.MapFrom(s => s.ReportId.ToString()));

            CreateMap<ZALNETIA.Core.Repository.Entity.DbModels.ViewReportScheduler, ZALNETIA.Common.Domain.Views.ViewReportScheduler>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.Active == "Y"))
                .ForMember(d => d.Rerun, o => o.MapFrom(s => s.Rerun == "Y"))
                .ForMember(d => d.DeptId, o => o.MapFrom(s => s.DeptId ?? 0))
                .ForMember(d => d.LastRun, o => o.MapFrom((source, resolution) =>
                    !DateTime.TryParseExact(source.LastRun, "M/d/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var tmp) 
                        ? new DateTime(2004, 1, 1)
                        : tmp))
                .ForMember(d => d.ReportId, o => o.MapFrom((source, resolution) => 
                    !int.TryParse(source.ReportId, out var res) ? 0 : res));
        }

    }
}
