/*
 * Registers AutoMapper maps from sync items and connector log entries to their single-item UI
 * response types.
 */
using AutoMapper;
using ralbeRio.Service.Entity.UI.SyncLog;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;

namespace ralbeRio.Service.Entity.Mapping
{
    public class SyncLogProfile : Profile
    {
        public SyncLogProfile()
        {
            CreateMap<SyncItem, SyncItemResponseSingle>();

            // ActionCode is left unmapped; EntityType uses SubEntityCode unless it is null or
            // empty, else InternalEntityCode, so a null sub-code with internal code "X" yields
            // "X".
            CreateMap<ConnectDbLog, ConnectDbLogResponseSingle>()
                .ForMember(cdls => cdls.ActionCode, o => o.Ignore())
                .ForMember(cdls => cdls.EntityType, o => o.MapFrom(s => (s.SubEntityCode == null || s.SubEntityCode == "") ? s.InternalEntityCode : s.SubEntityCode));
         
        }
    }
}
