/*
 * Maps a domain SharedReport to the single external-link response, copying its status,
 * identifiers, access counts, dates and token member by member.
 */
using AutoMapper;
using ralbeRio.Service.Entity.Reports.ExternalLink;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    public class SharedReportProfile : Profile
    {
        public SharedReportProfile()
        {
            CreateMap<SharedReport, ReportExternalLinkResponseSingle>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive))
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.ReportId, o => o.MapFrom(s => s.ReportId))
                .ForMember(d => d.AccessCount, o => o.MapFrom(s => s.AccessCount))
                .ForMember(d => d.LastAccess, o => o.MapFrom(s => s.LastAccess))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated))
                .ForMember(d => d.Token, o => o.MapFrom(s => s.Token))
                .ForMember(d => d.Url, o => o.Ignore());
        }
    }
}
