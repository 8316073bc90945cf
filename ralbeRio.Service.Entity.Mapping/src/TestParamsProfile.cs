/*
 * Registers AutoMapper maps that turn parameter definitions into responses and incoming DTOs into
 * definitions.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.TestParams;
using ralbeRio.Service.Entity.UI.TestParams;
using System.Linq;

namespace ralbeRio.Service.Entity.Mapping
{
    public class TestParamsProfile : Profile
    {
        public TestParamsProfile()
        {
            CreateMap<TestParameterDefinition, TestParamsResponse>();
            CreateMap<TestParamsDto, TestParameterDefinition>()
                .ForMember(x => x.Order, o => o.Ignore());
        }
    }
}
