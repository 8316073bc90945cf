/*
 * Defines AutoMapper maps between ReportParams and its table and view rows, turning boolean flags
 * into "Y" or "N" text for the table and back again.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ReportParamsProfile : Profile
    {
        public ReportParamsProfile()
        {
            CreateMap<ReportParams, TableReportParam>()
                .ForMember(d => d.IsHidden, o => o.MapFrom(s => s.IsHidden ? "Y" : "N"))
                .ForMember(d => d.ShowSQL, o => o.MapFrom(s => s.ShowSql ? "Y" : "N"));

            // Only an exact "Y" reads as true, so null, lowercase or other text gives false;
            // RptName, RptType and UserName are not on the row and stay at defaults.
            CreateMap<TableReportParam, ReportParams>()
                .ForMember(d => d.IsHidden, o => o.MapFrom(s => s.IsHidden == "Y"))
                .ForMember(d => d.ShowSql, o => o.MapFrom(s => s.ShowSQL == "Y"))
                .ForMember(d => d.RptName,o => o.Ignore())
                .ForMember(d => d.RptType, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore());

            CreateMap<ReportParams, ViewReportParam>();
            CreateMap<ViewReportParam, ReportParams>();
        }
    }
}
