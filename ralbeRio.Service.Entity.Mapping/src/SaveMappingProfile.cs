/*
 * Maps the integration UserMapping onto the domain UserMapping of the same name, copying only the
 * two email addresses.
 */
using AutoMapper;
using ralbeRio.Service.Entity.Integration.SaveMapping;

namespace ralbeRio.Service.Entity.Mapping
{
    public class SaveMappingProfile : Profile
    {
        public SaveMappingProfile()
        {

            CreateMap<UserMapping, global::ZALNETIA.Common.Domain.UserMapping>()
                .ForMember(d => d.InternalUserEmail, o => o.MapFrom(s => s.InternalUserEmail))
                .ForMember(d => d.ExternalUserEmail, o => o.MapFrom(s => s.ExternalUserEmail))
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.InstanceId, o => o.Ignore());
        }
    }
}
