/*
 * Maps integration audit records between the TableItgAudit entity and the domain IntegrationAudit
 * type in both directions, following the same rules as the audit table map except that no IsRTE
 * flag is computed.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class IntegrationAuditProfile : Profile
    {
        public IntegrationAuditProfile()
        {
            // Reads rename ProjId to ProjectId and leave Id, UserName and Description unset.
            CreateMap<Entity.DbModels.TableItgAudit, Common.Domain.Connector.IntegrationAudit>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.Description, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore());

            // Writes cut EntityCode to 100 characters and Title to 400, and cut non-empty NewValue
            // and OldValue to 1,000, so a 1,200-character OldValue keeps its first 1,000. Null or
            // empty NewValue and OldValue pass through unchanged, and FormatVersion is left unset.
            CreateMap<Common.Domain.Connector.IntegrationAudit, Entity.DbModels.TableItgAudit>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => s.EntityCode.Length <= 100 ? s.EntityCode : s.EntityCode.Substring(0, 100)))
                .ForMember(d => d.NewValue, o => o.MapFrom(s => string.IsNullOrEmpty(s.NewValue) ? s.NewValue : s.NewValue.Length <= 1000 ? s.NewValue : s.NewValue.Substring(0, 1000)))
                .ForMember(d => d.OldValue, o => o.MapFrom(s => string.IsNullOrEmpty(s.OldValue) ? s.OldValue : s.OldValue.Length <= 1000 ? s.OldValue : s.OldValue.Substring(0, 1000)))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title.Length <= 400 ? s.Title : s.Title.Substring(0, 400)))
                .ForMember(d => d.FormatVersion, o => o.Ignore());
        }
    }
}
