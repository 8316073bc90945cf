/*
 * Builds one AutoMapper instance at construction, with expression mapping enabled and profiles
 * collected from the assemblies of three marker types.
 */
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using AlmeVia.AutomationService.Mapping.V2;
using AlmeVia.Service.Contracts;

namespace AlmeVia.Service.Mapping.Common
{
    public class DtoMapperConfig : IDtoMapperConfig
    {
        public IMapper AutoMapperInstance { get; }

        public DtoMapperConfig()
        {
            var mapperConfiguration = new MapperConfiguration(cfg =>
            {
                cfg.AddExpressionMapping();
                // AddMaps scans the whole assembly containing each given type for profiles.
                cfg.AddMaps(typeof(DtoMapperBase));
                cfg.AddMaps(typeof(Entity.Mapping.DefectProfile));
                cfg.AddMaps(typeof(AutomationProfileV2));
            });
            AutoMapperInstance = mapperConfiguration.CreateMapper();
        }
    }
}
