/*
 * Maps stored connector log entries (ConnectDbLog) to InstancesByIdLogsResponse, one field per
 * member.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Connector;
using ralbeRio.Service.Entity.Integration.Instances.ById.Logs;

namespace ralbeRio.Service.Entity.Mapping
{
    public class ConnectDbLogProfile : Profile
    {
        public ConnectDbLogProfile()
        {
            // Every member is listed explicitly; the only renamed one is ExternalId, which fills
            // ExternalProjectId, while Id, InternalProjectId, LogLevel, Message and DateCreated
            // copy across by the same name.
            CreateMap<ConnectDbLog, InstancesByIdLogsResponse>()
                .ForMember(d => d.Id, o => { o.MapFrom(s => s.Id); })
                .ForMember(d => d.InternalProjectId, o => { o.MapFrom(s => s.InternalProjectId); })
                .ForMember(d => d.ExternalProjectId, o => { o.MapFrom(s => s.ExternalId); })
                .ForMember(d => d.LogLevel, o => { o.MapFrom(s => s.LogLevel); })
                .ForMember(d => d.Message, o => { o.MapFrom(s => s.Message); })
                .ForMember(d => d.DateCreated, o => { o.MapFrom(s => s.DateCreated); })
            ;
        }
    }
}
