/*
 * An AutoMapper profile whose constructor registers no maps.
 */
using AutoMapper;

namespace ralbeRio.Service.Entity.Mapping
{
    public class TestConfigProfile : Profile
    {
        public TestConfigProfile()
        {
        }
    }
}
