using AutoMapper;

namespace ralbeRio.Service.Contracts
{
    /// <summary>
    /// Holds the AutoMapper instance that DtoMapper maps with; implemented by
    /// ralbeRio.Service.Entity.Mapping.Common.DtoMapperConfig.
    /// </summary>
    public interface IDtoMapperConfig
    {
        IMapper AutoMapperInstance { get; }
    }
}
