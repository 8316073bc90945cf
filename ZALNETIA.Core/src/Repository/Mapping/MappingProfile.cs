/*
 * Registers two-way AutoMapper conversions between the connector Mapping type and TableItgMapping.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            // Mapping is namespace-qualified because, inside ZALNETIA.Core.Repository.Mapping, the
            // bare name would resolve to that namespace.
            CreateMap<Common.Domain.Connector.Mapping, TableItgMapping>();

            CreateMap<TableItgMapping, Common.Domain.Connector.Mapping>();
        }
    }
}
