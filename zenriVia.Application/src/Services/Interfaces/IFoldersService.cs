using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    /// <summary>
    /// Folder service built on the generic contract for Folder.
    /// </summary>
    public interface IFoldersService : IGenericService<Folder>
    {
    }
}
