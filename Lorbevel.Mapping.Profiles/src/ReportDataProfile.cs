/*
 * Declares an AutoMapper profile that turns DbLog records into ErrorLogItem objects and trims
 * whitespace from their text values as they are copied.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using static Lorbevel.ReportData.Entity.JsonClasses;

namespace Lorbevel.Mapping.Profiles
{
    public class ReportDataProfile : Profile
    {
        public ReportDataProfile()
        {
            // Text fields go through Trim, so padding in stored values does not reach
            // ErrorLogItem; ErrorNumber and ProjectId are copied unchanged.
            CreateMap<DbLog, ErrorLogItem>()
                .ForMember(d => d.Appcode, o => o.MapFrom(s => s.AppCode.Trim()))
                .ForMember(d => d.Errornumber, o => o.MapFrom(s => s.ErrorNumber))
                .ForMember(d => d.Errorsource, o => o.MapFrom(s => s.ErrorSource.Trim()))
                .ForMember(d => d.Severitycode, o => o.MapFrom(s => s.SeverityCode.Trim()))
                .ForMember(d => d.Description, o => o.MapFrom(s => s.Description.Trim()))
                .ForMember(d => d.Version, o => o.MapFrom(s => s.Version.Trim()))
                .ForMember(d => d.Projectid, o => o.MapFrom(s => s.ProjectId));
        }
    }
}
