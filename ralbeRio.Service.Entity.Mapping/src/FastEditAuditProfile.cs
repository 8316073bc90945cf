/*
 * Maps a fast-edit audit record to its UI response, renaming FastEditFeature to Description and
 * the short project id names to full ones. Other members match by name.
 */
namespace ralbeRio.Service.Entity.Mapping
{
    using AutoMapper;
    using ralbeRio.Service.Entity.UI.FastEditAudit;
    using ZALNETIA.Common.Domain;

    public class FastEditAuditProfile : Profile
    {
        public FastEditAuditProfile()
        {
            this.CreateMap<FastEditAudit, FastEditAuditResponse>()
                .ForMember(d => d.Description, o => o.MapFrom(s => s.FastEditFeature))
                .ForMember(d => d.SourceProjectId, o => o.MapFrom(s => s.SourceProjId))
                .ForMember(d => d.DestinationProjectId, o => o.MapFrom(s => s.DestinationProjId));
        }
    }
}
