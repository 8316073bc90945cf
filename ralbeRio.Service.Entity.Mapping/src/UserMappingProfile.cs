/*
 * Registers AutoMapper conversions for user email mappings: from the common domain record to the
 * integration-layer record and back, and from the domain record to the by-id response. Only the
 * two email fields are mapped explicitly.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Integration.Instances.ById.UserMapping;

namespace ralbeRio.Service.Entity.Mapping
{
    public class UserMappingProfile : Profile
    {
        public UserMappingProfile()
        {
            // Both types are fully qualified because the imported namespaces each expose a type
            // named UserMapping.
            CreateMap<ZALNETIA.Common.Domain.UserMapping, Service.Entity.Integration.Instances.ById.UserMapping.UserMapping>()
                .ForMember(d => d.InternalUserEmail, o => o.MapFrom(s => s.InternalUserEmail))
                .ForMember(d => d.ExternalUserEmail, o => o.MapFrom(s => s.ExternalUserEmail));

            CreateMap<Service.Entity.Integration.Instances.ById.UserMapping.UserMapping, ZALNETIA.Common.Domain.UserMapping>()
                .ForMember(d => d.InternalUserEmail, o => o.MapFrom(s => s.InternalUserEmail))
                .ForMember(d => d.ExternalUserEmail, o => o.MapFrom(s => s.ExternalUserEmail))
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.InstanceId, o => o.Ignore());

            CreateMap<ZALNETIA.Common.Domain.UserMapping, InstancesByIdUserMappingResponse>()
                .ForMember(d => d.InternalUserEmail, o => o.MapFrom(s => s.InternalUserEmail))
                .ForMember(d => d.ExternalUserEmail, o => o.MapFrom(s => s.ExternalUserEmail));
        }
    }
}
