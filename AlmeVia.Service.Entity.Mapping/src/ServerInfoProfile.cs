/*
 * Maps SystemInfo to ResponseServerInfo with AutoMapper, copying members that share a name.
 */
using AutoMapper;
using ZALNETIA.Common;
using AlmeVia.Service.Entity.ServerInfo;

namespace AlmeVia.Service.Entity.Mapping
{
    public class ServerInfoProfile : Profile
    {
        public ServerInfoProfile()
        {
            CreateMap<SystemInfo, ResponseServerInfo>();
        }
    }
}
