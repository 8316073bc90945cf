using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    /// <summary>
    /// Release service built on the generic contract for Release.
    /// </summary>
    public interface IReleasesService : IGenericService<Release>
    {
    }
}
