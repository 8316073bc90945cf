/*
 * AutoMapper conversions between the connector log object ConnectDbLog and its storage shapes, the
 * TableItgLog table row and the ViewItgLog view row, in both directions, pairing members by
 * matching names unless set otherwise.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ConnectDbLogProfile : Profile
    {
        public ConnectDbLogProfile()
        {
            CreateMap<ConnectDbLog, TableItgLog>();

            // Mapping a table row back leaves these seven members unset, so they keep their
            // defaults; listing them stops AutoMapper configuration validation from reporting them
            // as unmapped.
            CreateMap<TableItgLog, ConnectDbLog>()
                .ForMember(d => d.InternalProjectId, o => { o.Ignore(); })
                .ForMember(d => d.InternalEntityCode, o => { o.Ignore(); })
                .ForMember(d => d.ExternalProject, o => { o.Ignore(); })
                .ForMember(d => d.ExternalEntityCode, o => { o.Ignore(); })                
                .ForMember(d => d.InternalId, o => { o.Ignore(); })
                .ForMember(d => d.ExternalId, o => { o.Ignore(); })
                .ForMember(d => d.SubEntityCode, o => { o.Ignore(); })                
            ;

            CreateMap<ConnectDbLog, ViewItgLog>();
                

            CreateMap<ViewItgLog, ConnectDbLog>();
              
               

        }
    }

}
