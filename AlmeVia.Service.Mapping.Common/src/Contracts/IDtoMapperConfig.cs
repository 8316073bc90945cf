using AutoMapper;

namespace AlmeVia.Service.Contracts
{
    /// <summary>
    /// Holds the configured AutoMapper instance that the DTO mapper uses.
    /// </summary>
    public interface IDtoMapperConfig
    {
        IMapper AutoMapperInstance { get; }
    }
}
