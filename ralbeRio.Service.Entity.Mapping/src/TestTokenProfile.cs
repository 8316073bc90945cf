/*
 * Defines the AutoMapper maps that turn a TestToken into its single-item response and build a
 * TestToken from a post request.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.TestToken;

namespace ralbeRio.Service.Entity.Mapping;

public class TestTokenProfile : Profile
{

    public TestTokenProfile()
    {
        CreateMap<TestToken, TestTokenResponseSingle>();

        // The request's Id goes into TestId, while the entity's Id and Seq are ignored and keep
        // the destination's values.
        CreateMap<TestTokenPostRequest, TestToken>()
        .ForMember(d => d.Id, o => o.Ignore())
        .ForMember(d => d.Seq, o => o.Ignore())
        .ForMember(d => d.TestId, o => o.MapFrom(s => s.Id))
        ;
    }
}
