using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Mapping;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;

namespace ralbeRio.Service.Entity.Mapping.Common
{
    public class DtoMapperConfig : IDtoMapperConfig
    {
        public IMapper AutoMapperInstance { get; }

        public DtoMapperConfig(IScopeSupportProvider scopeSupportProvider)
        {
            // The maps are the profiles of the mapping assembly (requests and responses to domain
            // records); their value resolvers come from the container.
            var mapperConfiguration = new MapperConfiguration(cfg =>
            {
                cfg.ConstructServicesUsing(scopeSupportProvider.GetInstance);
                cfg.AddExpressionMapping();
                cfg.AddMaps(typeof(DeptProfile).Assembly);
            });

            // This one mapper instance is shared by every DtoMapper built from this config.
            AutoMapperInstance = mapperConfiguration.CreateMapper();
        }

    }
}
