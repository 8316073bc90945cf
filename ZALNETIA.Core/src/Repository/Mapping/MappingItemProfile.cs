/*
 * Registers two-way AutoMapper conversions between MappingItem and TableItgFieldMapping, matching
 * members by name.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class MappingItemProfile : Profile
    {
        public MappingItemProfile()
        {
            CreateMap<MappingItem, TableItgFieldMapping>();
            // LookupItems is ignored here, so a mapped MappingItem keeps whatever LookupItems
            // value it was constructed with.
            CreateMap<TableItgFieldMapping, MappingItem>()
                .ForMember(d => d.LookupItems, o => { o.Ignore(); });
        }
    }
}
