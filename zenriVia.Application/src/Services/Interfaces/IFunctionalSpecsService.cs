using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    /// <summary>
    /// Functional specification service built on the generic contract for FunctionalSpec.
    /// </summary>
    public interface IFunctionalSpecsService : IGenericService<FunctionalSpec>
    {
    }
}
