/*
 * Defines two-way AutoMapper conversions between the linked-entity domain record and its single
 * response, turning the string flag into a boolean and back.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.EntityLinkedToTest;

namespace ralbeRio.Service.Entity.Mapping
{
    public class EntityLinkedToTestProfile : Profile
    {
        public EntityLinkedToTestProfile()
        {
            CreateMap<EntityLinkedToTest, EntityLinkedToTestResponseSingle>()
                .ForMember(d => d.Section, o => o.MapFrom(s => s.Entity))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.HasAccess, o => o.MapFrom(s => true));

            CreateMap<EntityLinkedToTestResponseSingle, EntityLinkedToTest>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.TestId, o => o.Ignore());
        }
    }
}
