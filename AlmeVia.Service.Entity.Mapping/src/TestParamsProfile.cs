/*
 * Registers AutoMapper maps that turn test parameter definitions into responses and incoming
 * definition DTOs into definitions.
 */
namespace AlmeVia.Service.Entity.Mapping
{
    using AutoMapper;
    using ZALNETIA.Common.Domain.TestParams;
    using AlmeVia.Service.Entity;
    using AlmeVia.Service.Entity.TestParams;

    public class TestParamsProfile : Profile
    {
        public TestParamsProfile()
        {
            CreateMap<TestParameterDefinition, ResponseTestParams>();

            // Order is never set from the DTO by this map.
            CreateMap<TestParamsDefinitionDto, TestParameterDefinition>()
                .ForMember(x => x.Order, o => { o.Ignore(); });
        }
    }
}
