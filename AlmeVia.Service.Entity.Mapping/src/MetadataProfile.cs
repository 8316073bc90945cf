/*
 * Registers AutoMapper maps from the domain Metadata and AllowedValue types to their API response
 * types, matching members by name.
 */
using AutoMapper;

namespace AlmeVia.Service.Entity.Mapping
{
    public class MetadataProfile : Profile
    {
        public MetadataProfile()
        {
            CreateMap<ZALNETIA.Common.Domain.Metadata, AlmeVia.Service.Entity.Metadata.ResponseMetadataSingle>();
            CreateMap<ZALNETIA.Common.Domain.AllowedValue, AlmeVia.Service.Entity.Metadata.AllowedValue>();
        }
    }
}
