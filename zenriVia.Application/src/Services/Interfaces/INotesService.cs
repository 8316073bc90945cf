/*
 * Single-operation contract that adds a Notes entity under the caller's AuthenticationData.
 */
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    public interface INotesService
    {
        int Add(AuthenticationData AuthenticationData, Notes Entity);
    }
}
