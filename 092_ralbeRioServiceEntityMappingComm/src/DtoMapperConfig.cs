using AutoMapper;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Contracts;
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
            // The configuration registers no maps, so every Map call through this instance depends
            // on AutoMapper creating maps at run time. scopeSupportProvider is not used here.
            var mapperConfiguration = new MapperConfiguration(cfg =>
            {

            });

            // This one mapper instance is shared by every DtoMapper built from this config.
            AutoMapperInstance = mapperConfiguration.CreateMapper();
        }

    }
}
