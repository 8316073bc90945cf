/*
 * Configures AutoMapper to map Metadata to TestFieldResponse, taking Width and Type from
 * differently named source properties and leaving Editable unmapped.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.TestRunner.Fields;

namespace ralbeRio.Service.Entity.Mapping
{
    public class TestFieldProfile : Profile
    {
        public TestFieldProfile()
        {
            CreateMap<Metadata, TestFieldResponse>()
                .ForMember(d => d.Width, o => o.MapFrom(s => s.ColWidth))
                .ForMember(d => d.Type, o => o.MapFrom(s => s.FieldType))
                .ForMember(d => d.Editable, o => o.Ignore());
        }
    }
}
